/*
 * Binds the game's option enums to Windows Forms drop-down lists. Each enum value is wrapped in a
 * small entity object whose ToString supplies the text shown, and the selection is mapped back to
 * the enum. Most options get three methods, Fill, Get and Select, often twice: once for ComboBox
 * and once for ToolStripComboBox. Fill appends one entity per value and preselects the given one,
 * Get unwraps SelectedItem or returns a fallback, and Select searches the existing items for a
 * matching value and selects it. Select therefore only works after Fill has run on the same box.
 * Accounts follow the same pattern with SimpleAccountEntity, keyed by account name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BasketballHelper
{
    sealed class GameServerConfig
    {
        public static string BaseUrl;
    }
    /// <summary>
    /// Combox运营商项目
    /// </summary>
    public class ServerProviderComboBoxEntity
    {
        public ServerProviderComboBoxEntity(ServerProviders provider)
        {
            this.Provider = provider;
        }

        /// <summary>
        /// The enum value this item stands for. Get and Select compare this value rather than
        /// object references, so a new entity with the same Provider is not what gets selected; the
        /// instance already in the list is.
        /// </summary>
        public ServerProviders Provider { get; set; }

        private string Translate()
        {
            return GameUtil.GetServerProviderDisplayName(this.Provider);
        }

        /// <summary>
        /// A ComboBox with no DisplayMember shows each item through ToString, so the text the user
        /// sees comes from GameUtil.GetServerProviderDisplayName for Provider.
        /// </summary>
        public override string ToString()
        {
            return this.Translate();
        }
    }
    /// <summary>
    /// UI相关的工具类
    /// </summary>
    public class GameUIUtil
    {
        /// <summary>
        /// 添加一个ComboBox的可选运营商列表
        /// </summary>
        /// <param name="box"></param>
        public static void FillServerproviderCombox(ComboBox box,ServerProviders current)
        {
            // A null box is ignored. Items are appended after whatever the box already holds and
            // nothing is cleared, so a second call lists every provider a second time.
            if (box == null)
                return;
            // Every provider is listed, None included, unlike the ComboBox Fill methods below,
            // which skip None. Setting SelectedItem inside the loop works because the entity has
            // just been added. If no value equals current, the box keeps whatever selection it had
            // before.
            foreach (ServerProviders provider in Enum.GetValues(typeof(ServerProviders)))
            {
                ServerProviderComboBoxEntity entity = new ServerProviderComboBoxEntity(provider);
                box.Items.Add(entity);
                if (entity.Provider == current)
                {
                    box.SelectedItem = entity;
                }
            }
        }

        /// <summary>
        /// 获得当前选中的运营商
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static ServerProviders GetServerProvider(ComboBox box)
        {
            // Returns ServerProviders.None when the box is null, nothing is selected, or the
            // selected object is not a ServerProviderComboBoxEntity. Because Fill also lists None,
            // a chosen None looks the same as no choice.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is ServerProviderComboBoxEntity)
                {
                    return (item as ServerProviderComboBoxEntity).Provider;
                }
            }
            return ServerProviders.None;
        }

        public static void SelectServerProviderComboBox(ComboBox box, ServerProviders current)
        {
            // Does nothing on a null or empty box, so calling it before Fill has no effect.
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // The foreach casts every item to ServerProviderComboBoxEntity, so an item of any
            // other type throws InvalidCastException; the box must hold only entries from
            // FillServerproviderCombox. The loop stops at the first match, and with no match the
            // selection is left unchanged.
            foreach (ServerProviderComboBoxEntity entity in box.Items)
            {
                if (entity.Provider == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #region 锻炼难度

        /// <summary>
        /// 添加一个ComboBox的可选难度列表
        /// </summary>
        /// <param name="box"></param>
        public static void FillTrainingDifficultyCombox(ComboBox box, 
            TrainingDifficulty difficulty)
        {
            if (box == null)
                return;
            foreach (TrainingDifficulty typeIter in
                Enum.GetValues(typeof(TrainingDifficulty)))
            {
                // None is skipped, so the ComboBox lists only real difficulties and None never
                // appears as a choice.
                if (typeIter == TrainingDifficulty.None)
                    continue;
                TrainingDifficultyEntity entity =
                    new TrainingDifficultyEntity(typeIter);
                box.Items.Add(entity);
                if (entity.Difficulty == difficulty)
                {
                    box.SelectedItem = entity;
                }
            }
        }

        /// <summary>
        /// 获得当前选中的难度
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static TrainingDifficulty GetTrainingDifficulty(ComboBox box)
        {
            // Falls back to TrainingDifficulty.None, which this Fill never lists, when the box is
            // null, has no selection or holds another item type. A None result therefore always
            // means no usable selection.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is TrainingDifficultyEntity)
                {
                    return (item as TrainingDifficultyEntity).Difficulty;
                }
            }
            return TrainingDifficulty.None;
        }

        public static void SelectTrainingDifficultyComboBox(ComboBox box, TrainingDifficulty current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Each item is cast to TrainingDifficultyEntity, so any foreign item throws. No match
            // leaves the current selection as it is.
            foreach (TrainingDifficultyEntity entity in box.Items)
            {
                if (entity.Difficulty == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region 锻炼难度-ToolStrip

        /// <summary>
        /// 添加一个ToolStripComboBox的可选难度列表
        /// </summary>
        /// <param name="box"></param>
        /// <param name="difficulty"></param>
        public static void FillTrainingDifficultyToolStripCombox(ToolStripComboBox box,
            TrainingDifficulty difficulty)
        {
            if (box == null)
                return;
            // Unlike the ComboBox variant, the match is remembered and selected once after the
            // loop, and None is not skipped. If nothing equals difficulty, entryCurrent stays null
            // and assigning it clears any existing selection.
            TrainingDifficultyEntity entryCurrent = null;
            foreach (TrainingDifficulty typeIter in
                Enum.GetValues(typeof(TrainingDifficulty)))
            {
                TrainingDifficultyEntity entity =
                    new TrainingDifficultyEntity(typeIter);
                box.Items.Add(entity);
                if (entity.Difficulty == difficulty)
                {
                    entryCurrent = entity;
                }
            }
            box.SelectedItem = entryCurrent;
        }

        /// <summary>
        /// 获得当前选中的难度 - ToolStrip
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static TrainingDifficulty GetTrainingDifficulty(ToolStripComboBox box)
        {
            // Same fallback as the ComboBox overload, but here None can also be a real, selected
            // entry, since the ToolStrip Fill lists it.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is TrainingDifficultyEntity)
                {
                    return (item as TrainingDifficultyEntity).Difficulty;
                }
            }
            return TrainingDifficulty.None;
        }

        /// <summary>
        /// 选中难度 - ToolStrip
        /// </summary>
        /// <param name="box"></param>
        /// <param name="current"></param>
        public static void SelectTrainingDifficultyToolStripComboBox(ToolStripComboBox box,
            TrainingDifficulty current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Casts each item to TrainingDifficultyEntity; the first matching entry is selected
            // and a miss changes nothing.
            foreach (TrainingDifficultyEntity entity in box.Items)
            {
                if (entity.Difficulty == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region 荣誉赛领奖次数
        /// <summary>
        /// 添加一个ComboBox的可选领奖次数列表
        /// </summary>
        /// <param name="box"></param>
        public static void FillHonorAwardTimesCombox(ComboBox box, 
            HonorAwardTimes times)
        {
            if (box == null)
                return;
            foreach (HonorAwardTimes typeIter in
                Enum.GetValues(typeof(HonorAwardTimes)))
            {
                // None is skipped here. If HonorAwardTimes holds None and First through Fifth, the
                // ComboBox gets five entries, First to Fifth.
                if (typeIter == HonorAwardTimes.None)
                    continue;
                HonorAwardTimesEntity entity =
                    new HonorAwardTimesEntity(typeIter);
                box.Items.Add(entity);
                if (entity.AwardTimes == times)
                {
                    box.SelectedItem = entity;
                }
            }
        }

        /// <summary>
        /// 获得当前选中的领取次数
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static HonorAwardTimes GetHonorAwardTimes(ComboBox box)
        {
            // Returns HonorAwardTimes.None when nothing usable is selected; this Fill never lists
            // None, so that result cannot come from a chosen entry.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is HonorAwardTimesEntity)
                {
                    return (item as HonorAwardTimesEntity).AwardTimes;
                }
            }
            return HonorAwardTimes.None;
        }

        public static void SelectHonorAwardTimesComboBox(ComboBox box, 
            HonorAwardTimes current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Every item must be an HonorAwardTimesEntity or the foreach cast throws; stops at the
            // first match.
            foreach (HonorAwardTimesEntity entity in box.Items)
            {
                if (entity.AwardTimes == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region 荣誉赛领奖次数 - ToolStrip

        /// <summary>
        /// 添加一个ToolStrip的可选领奖次数列表
        /// </summary>
        /// <param name="box"></param>
        public static void FillHonorAwardTimesToolStripCombox(ToolStripComboBox box,
            HonorAwardTimes times)
        {
            if (box == null)
                return;
            // This ToolStrip variant keeps None. With None and First through Fifth it adds six
            // entries, None first, shown with the text HonorAwardTimesEntity.ToString gives for
            // None. The match is selected after the loop; a miss leaves entityCurrent null and
            // clears the selection.
            HonorAwardTimesEntity entityCurrent = null;
            foreach (HonorAwardTimes typeIter in
                Enum.GetValues(typeof(HonorAwardTimes)))
            {
                HonorAwardTimesEntity entity =
                    new HonorAwardTimesEntity(typeIter);
                box.Items.Add(entity);
                if (entity.AwardTimes == times)
                {
                    entityCurrent = entity;
                }
            }
            box.SelectedItem = entityCurrent;
        }

        /// <summary>
        /// 获得当前选中的领取次数 - ToolStrip
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static HonorAwardTimes GetHonorAwardTimes(ToolStripComboBox box)
        {
            // Returns None for no usable selection, which cannot be told apart from the listed
            // None entry being selected.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is HonorAwardTimesEntity)
                {
                    return (item as HonorAwardTimesEntity).AwardTimes;
                }
            }
            return HonorAwardTimes.None;
        }

        public static void SelectHonorAwardTimesToolStripComboBox(ToolStripComboBox box,
            HonorAwardTimes current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Casts each item to HonorAwardTimesEntity; the first entry whose AwardTimes equals
            // current is selected.
            foreach (HonorAwardTimesEntity entity in box.Items)
            {
                if (entity.AwardTimes == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region 海选赛参赛区域

        /// <summary>
        /// 添加一个ComboBox的可选参赛区域列表
        /// </summary>
        /// <param name="box"></param>
        public static void FillScoutAreaCombox(ComboBox box,
            ScoutArea area)
        {
            if (box == null)
                return;
            foreach (ScoutArea typeIter in
                Enum.GetValues(typeof(ScoutArea)))
            {
                // None is skipped, so only real areas are offered in the ComboBox.
                if (typeIter == ScoutArea.None)
                    continue;
                ScoutAreaEntity entity =
                    new ScoutAreaEntity(typeIter);
                box.Items.Add(entity);
                if (entity.Area == area)
                {
                    box.SelectedItem = entity;
                }
            }
        }

        /// <summary>
        /// 获得当前选中的参赛区域
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static ScoutArea GetScoutArea(ComboBox box)
        {
            // Falls back to ScoutArea.None when the box is null, unselected or holds another type.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is ScoutAreaEntity)
                {
                    return (item as ScoutAreaEntity).Area;
                }
            }
            return ScoutArea.None;
        }

        /// <summary>
        /// 选中一个参赛区域
        /// </summary>
        /// <param name="box"></param>
        /// <param name="current"></param>
        public static void SelectScoutAreaComboBox(ComboBox box,
            ScoutArea current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Each item is cast to ScoutAreaEntity, so the box must have been filled only by
            // FillScoutAreaCombox; a miss keeps the old selection.
            foreach (ScoutAreaEntity entity in box.Items)
            {
                if (entity.Area == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region 海选赛参赛区域 - ToolStrip

        /// <summary>
        /// 添加一个ToolStripComboBox的可选区域列表
        /// </summary>
        /// <param name="box"></param>
        /// <param name="area"></param>
        public static void FillScoutAreaToolStripCombox(ToolStripComboBox box,
            ScoutArea area)
        {
            if (box == null)
                return;
            // None is listed in this ToolStrip variant. The matching entity is selected once after
            // the loop, and a miss assigns null, clearing the selection.
            ScoutAreaEntity entryCurrent = null;
            foreach (ScoutArea typeIter in
                Enum.GetValues(typeof(ScoutArea)))
            {
                ScoutAreaEntity entity =
                    new ScoutAreaEntity(typeIter);
                box.Items.Add(entity);
                if (entity.Area == area)
                {
                    entryCurrent = entity;
                }
            }
            box.SelectedItem = entryCurrent;
        }

        /// <summary>
        /// 获得当前选中的区域 - ToolStrip
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static ScoutArea GetScoutArea(ToolStripComboBox box)
        {
            // Returns None either for no usable selection or for the listed None entry.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is ScoutAreaEntity)
                {
                    return (item as ScoutAreaEntity).Area;
                }
            }
            return ScoutArea.None;
        }

        /// <summary>
        /// 选中区域 - ToolStrip
        /// </summary>
        /// <param name="box"></param>
        /// <param name="current"></param>
        public static void SelectScoutAreaToolStripComboBox(ToolStripComboBox box,
            ScoutArea current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Casts each item to ScoutAreaEntity and selects the first whose Area equals current.
            foreach (ScoutAreaEntity entity in box.Items)
            {
                if (entity.Area == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region Bool类型值处理 - 按键精灵用
        /// <summary>
        /// 目前用于 隐藏、显示球员快速操作按键
        /// </summary>
        /// <param name="box"></param>
        /// <param name="bValue"></param>
        public static void FillBooleanCombox(ComboBox box,
            bool bValue)
        {
            if (box == null)
                return;
            // Two new entries are added, true first and then false, and exactly one of them is
            // selected. The box always ends with a selection, even if it held other items before.
            BooleanEntity trueEntity = new BooleanEntity(true);
            BooleanEntity falseEntity = new BooleanEntity(false);
            box.Items.Add(trueEntity);
            box.Items.Add(falseEntity);
            if (bValue)
            {
                box.SelectedItem = trueEntity;
            }
            else
            {
                box.SelectedItem = falseEntity;
            }
        }

        /// <summary>
        /// 获得当前选中的布尔值
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static bool GetBoolean(ComboBox box)
        {
            // Returns false when nothing usable is selected, the same result as a selected false
            // entry.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is BooleanEntity)
                {
                    return (item as BooleanEntity).Value;
                }
            }
            return false;
        }

        /// <summary>
        /// 选中一个布尔值
        /// </summary>
        /// <param name="box"></param>
        /// <param name="current"></param>
        public static void SelectBooleanComboBox(ComboBox box,
            bool current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Each item is cast to BooleanEntity, so the box must hold only entries from
            // FillBooleanCombox.
            foreach (BooleanEntity entity in box.Items)
            {
                if (entity.Value == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region Bool类型值处理 - 按键精灵用 - ToolStrip
        /// <summary>
        /// 目前用于 隐藏、显示球员快速操作按键
        /// </summary>
        /// <param name="box"></param>
        /// <param name="bValue"></param>
        public static void FillBooleanToolStripCombox(ToolStripComboBox box,
            bool bValue)
        {
            if (box == null)
                return;
            // Same order as the ComboBox version: true, then false, with the one matching bValue
            // selected.
            BooleanEntity trueEntity = new BooleanEntity(true);
            BooleanEntity falseEntity = new BooleanEntity(false);
            box.Items.Add(trueEntity);
            box.Items.Add(falseEntity);
            if (bValue)
            {
                box.SelectedItem = trueEntity;
            }
            else
            {
                box.SelectedItem = falseEntity;
            }
        }

        /// <summary>
        /// 获得当前选中的布尔值
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static bool GetBoolean(ToolStripComboBox box)
        {
            // False is also the fallback for a null box or a missing selection.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is BooleanEntity)
                {
                    return (item as BooleanEntity).Value;
                }
            }
            return false;
        }

        /// <summary>
        /// 选中一个布尔值
        /// </summary>
        /// <param name="box"></param>
        /// <param name="current"></param>
        public static void SelectBooleanToolStripComboBox(ToolStripComboBox box,
            bool current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Casts every item to BooleanEntity and selects the first with the matching Value.
            foreach (BooleanEntity entity in box.Items)
            {
                if (entity.Value == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region Bool类型值处理 - 魂能卡释放用
        /// <summary>
        /// 添加一个ToolStripComboBox的可选空、是、否列表
        /// </summary>
        /// <param name="box"></param>
        /// <param name="bValue"></param>
        public static void FillNullBooleanToolStripCombox(ToolStripComboBox box,
            bool? bValue)
        {
            if (box == null)
                return;
            // Three entries in fixed order: null, true, false. The null entry is a third choice
            // the user can pick, not the absence of a selection.
            NullBooleanEntity nullEntity = new NullBooleanEntity(null);
            NullBooleanEntity trueEntity = new NullBooleanEntity(true);
            NullBooleanEntity falseEntity = new NullBooleanEntity(false);
            box.Items.Add(nullEntity);
            box.Items.Add(trueEntity);
            box.Items.Add(falseEntity);
            if (bValue == null)
            {
                box.SelectedItem = nullEntity;
            }
            else if (bValue.Value == true)
            {
                box.SelectedItem = trueEntity;
            }
            else
            {
                box.SelectedItem = falseEntity;
            }
        }

        /// <summary>
        /// 获得当前选中的可空布尔值
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static bool? GetNullBoolean(ToolStripComboBox box)
        {
            // Returns null both when the null entry is selected and when there is no usable
            // selection, so the two cases read the same.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is NullBooleanEntity)
                {
                    return (item as NullBooleanEntity).Value;
                }
            }
            return null;
        }

        /// <summary>
        /// 选中一个可空布尔值
        /// </summary>
        /// <param name="box"></param>
        /// <param name="current"></param>
        public static void SelectNullBooleanToolStripComboBox(ToolStripComboBox box,
            bool? current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            foreach (NullBooleanEntity entity in box.Items)
            {
                // Comparing bool? values with == treats two nulls as equal and treats null as
                // unequal to true or false. A current of null therefore selects the null entry.
                if (entity.Value == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region 合集锻炼同房策略
        /// <summary>
        /// 添加一个ComboBox的可选合集锻炼同房策略列表
        /// </summary>
        /// <param name="box"></param>
        public static void FillTrainingSameRoomPolicyCombox(ComboBox box,
            TrainingSameRoomPolicy policy)
        {
            if (box == null)
                return;
            foreach (TrainingSameRoomPolicy typeIter in
                Enum.GetValues(typeof(TrainingSameRoomPolicy)))
            {
                // None is skipped, so every listed entry is a real policy.
                if (typeIter == TrainingSameRoomPolicy.None)
                    continue;
                TrainingSameRoomPolicyEntity entity =
                    new TrainingSameRoomPolicyEntity(typeIter);
                box.Items.Add(entity);
                if (entity.Policy == policy)
                {
                    box.SelectedItem = entity;
                }
            }
        }

        /// <summary>
        /// 获得当前选中的合集锻炼同房策略
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static TrainingSameRoomPolicy GetTrainingSameRoomPolicy(ComboBox box)
        {
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is TrainingSameRoomPolicyEntity)
                {
                    return (item as TrainingSameRoomPolicyEntity).Policy;
                }
            }
            // The fallback is ReachTheFinal rather than None, because neither Fill overload lists
            // None. A box with nothing selected therefore reads as ReachTheFinal.
            return TrainingSameRoomPolicy.ReachTheFinal;
        }

        public static void SelectTrainingSameRoomPolicyComboBox(ComboBox box,
            TrainingSameRoomPolicy current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Casts each item to TrainingSameRoomPolicyEntity and selects the first whose Policy
            // equals current.
            foreach (TrainingSameRoomPolicyEntity entity in box.Items)
            {
                if (entity.Policy == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region 合集锻炼同房策略 - ToolStrip

        /// <summary>
        /// 添加一个ToolStripComboBox的可选合集锻炼同房策略列表
        /// </summary>
        /// <param name="box"></param>
        public static void FillTrainingSameRoomPolicyToolStripCombox(ToolStripComboBox box,
            TrainingSameRoomPolicy policy)
        {
            if (box == null)
                return;
            TrainingSameRoomPolicyEntity entryCurrent = null;
            foreach (TrainingSameRoomPolicy typeIter in
                Enum.GetValues(typeof(TrainingSameRoomPolicy)))
            {
                // Unlike the other ToolStrip Fill methods, this one also skips None. Selection
                // happens once after the loop, and a miss leaves entryCurrent null, which clears
                // the selection.
                if (typeIter == TrainingSameRoomPolicy.None)
                    continue;
                TrainingSameRoomPolicyEntity entity =
                    new TrainingSameRoomPolicyEntity(typeIter);
                box.Items.Add(entity);
                if (entity.Policy == policy)
                {
                    entryCurrent = entity;
                }
            }
            box.SelectedItem = entryCurrent;
        }

        /// <summary>
        /// 获得当前选中的合集锻炼同房策略 - ToolStrip
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public static TrainingSameRoomPolicy GetTrainingSameRoomPolicy(ToolStripComboBox box)
        {
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is TrainingSameRoomPolicyEntity)
                {
                    return (item as TrainingSameRoomPolicyEntity).Policy;
                }
            }
            // Same ReachTheFinal fallback as the ComboBox overload.
            return TrainingSameRoomPolicy.ReachTheFinal;
        }

        /// <summary>
        /// 选中合集锻炼同房策略 - ToolStrip
        /// </summary>
        /// <param name="box"></param>
        /// <param name="current"></param>
        public static void SelectTrainingSameRoomPolicyToolStripComboBox(ToolStripComboBox box,
            TrainingSameRoomPolicy current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Every item must be a TrainingSameRoomPolicyEntity or the foreach cast throws; a miss
            // changes nothing.
            foreach (TrainingSameRoomPolicyEntity entity in box.Items)
            {
                if (entity.Policy == current)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion

        #region 球员能力列表
        public static void FillPlayersAbilityListBox(PlayersAbilityListBox box)
        {
            if (box == null)
                return;

        }
        #endregion

        #region 账户相关
        /// <summary>
        /// 将账户添加到Combobox
        /// </summary>
        /// <param name="box"></param>
        public static void FillAccountsCombox(ComboBox box, List<AccountData> ads)
        {
            // A null box or list is ignored, and an empty list adds nothing. No item is
            // preselected; callers select afterwards, as FreeChallengeForm does with index 0, or
            // through SelectAccountsComboBox.
            if (box == null || ads == null)
                return;
            foreach(AccountData ad in ads)
            {
                // The entry's ToString returns its Name, so the list shows GameName. AccountName
                // is kept as the key SelectAccountsComboBox matches on, and GameID is carried
                // along for whoever reads the selection.
                SimpleAccountEntity entryName = new SimpleAccountEntity(ad.GameName,ad.GameID,ad.AccountName);
                box.Items.Add(entryName);
            }
        }

        public static SimpleAccountEntity GetAccountsCombox(ComboBox box)
        {
            // Returns the selected entry itself, not an AccountData, or null when there is no
            // usable selection, so callers must check for null.
            if (box != null && box.SelectedItem != null)
            {
                object item = box.SelectedItem;
                if (item is SimpleAccountEntity)
                    return item as SimpleAccountEntity;
            }
            return null;
        }

        /// <summary>
        /// 将账户进行选中操作
        /// </summary>
        /// <param name="box"></param>
        /// <param name="current"></param>
        public static void SelectAccountsComboBox(ComboBox box, AccountData current)
        {
            if (box == null || box.Items == null || box.Items.Count == 0)
                return;
            // Each item is cast to SimpleAccountEntity. Entries are matched on AccountName with
            // string ==, so the first entry with an equal name is selected. current must not be
            // null, since its AccountName is read for every item.
            foreach (SimpleAccountEntity entity in box.Items)
            {
                if (entity.AccountName == current.AccountName)
                {
                    box.SelectedItem = entity;
                    break;
                }
            }
        }
        #endregion
    }
}
