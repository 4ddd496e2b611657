/*
 * Tests GameUIUtil's helpers for WinForms ComboBox and ToolStripComboBox controls, and the batch
 * card dialog. The Fill methods list a type's values and select one, and the Select methods move
 * the selection to a listed value. The Get methods turn the selection back into a value, or into a
 * fallback when none is usable. Check runs that round trip for each helper. The dialog tests set
 * the dialog's text box, press its OK button and inspect the cards read and the form's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>Option lists: Fill lists and selects, Get unwraps or falls back, Select picks a listed value.</summary>
    public class GameUIUtilTests
    {
        /// <summary>
        /// Enum.GetValues returns the values sorted by numeric value, so Skip(1) in Check drops the
        /// lowest, the zero None.
        /// </summary>
        private static List<T> Values<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }

        /// <summary>
        /// Fill selected filled and Select picks other; without listed, None (each enum's zero) is
        /// not listed, so selecting it changes nothing. Get reads each entry in turn.
        /// </summary>
        private static void Check<T>(ComboBox box, Func<T> get, Action<T> select, T filled, T other, IEnumerable<T> listed = null)
        {
            // Fill must leave an item selected.
            Assert.NotNull(box.SelectedItem);
            Assert.Equal(filled, get());
            select(other);
            Assert.Equal(other, get());
            if (listed == null)
            {
                select(default(T));
                Assert.Equal(other, get());
                listed = Values<T>().Skip(1);
            }
            // Each index is selected in turn and read back through get, so both the items and
            // their order must match listed.
            Assert.Equal(listed, Enumerable.Range(0, box.Items.Count).Select(i => { box.SelectedIndex = i; return get(); }).ToList());
        }

        [Fact]
        public void ComboFillsSkipNone()
        {
            ComboBox d = new ComboBox(), h = new ComboBox(), a = new ComboBox(), p = new ComboBox();
            ToolStripComboBox ps = new ToolStripComboBox();
            GameUIUtil.FillTrainingDifficultyCombox(d, TrainingDifficulty.LowLevel);
            GameUIUtil.FillHonorAwardTimesCombox(h, HonorAwardTimes.Third);
            GameUIUtil.FillScoutAreaCombox(a, ScoutArea.Europe);
            GameUIUtil.FillTrainingSameRoomPolicyCombox(p, TrainingSameRoomPolicy.OneLeftEscape);
            GameUIUtil.FillTrainingSameRoomPolicyToolStripCombox(ps, TrainingSameRoomPolicy.ReachTheFinal);

            Check(d, () => GameUIUtil.GetTrainingDifficulty(d),
                v => GameUIUtil.SelectTrainingDifficultyComboBox(d, v), TrainingDifficulty.LowLevel, TrainingDifficulty.Auto);
            Check(h, () => GameUIUtil.GetHonorAwardTimes(h),
                v => GameUIUtil.SelectHonorAwardTimesComboBox(h, v), HonorAwardTimes.Third, HonorAwardTimes.Fifth);
            Check(a, () => GameUIUtil.GetScoutArea(a),
                v => GameUIUtil.SelectScoutAreaComboBox(a, v), ScoutArea.Europe, ScoutArea.Africa);
            Check(p, () => GameUIUtil.GetTrainingSameRoomPolicy(p),
                v => GameUIUtil.SelectTrainingSameRoomPolicyComboBox(p, v), TrainingSameRoomPolicy.OneLeftEscape, TrainingSameRoomPolicy.OnlyLastBoss);
            // ps.ComboBox is the ComboBox hosted inside the ToolStripComboBox, whose Items Check
            // walks; the getter and selector take the ToolStripComboBox itself.
            Check(ps.ComboBox, () => GameUIUtil.GetTrainingSameRoomPolicy(ps),
                v => GameUIUtil.SelectTrainingSameRoomPolicyToolStripComboBox(ps, v), TrainingSameRoomPolicy.ReachTheFinal, TrainingSameRoomPolicy.SellBallCardUntilEnd);
        }

        [Fact]
        public void ToolStripFillsAndTheProviderAndBooleanFillsListEveryValue()
        {
            ComboBox sp = new ComboBox(), b = new ComboBox();
            ToolStripComboBox d = new ToolStripComboBox(), h = new ToolStripComboBox(), a = new ToolStripComboBox();
            ToolStripComboBox bs = new ToolStripComboBox(), nb = new ToolStripComboBox();
            GameUIUtil.FillServerproviderCombox(sp, ServerProviders.QZone);
            // This fill lists None, so None can be the initial selection.
            GameUIUtil.FillTrainingDifficultyToolStripCombox(d, TrainingDifficulty.None);
            GameUIUtil.FillHonorAwardTimesToolStripCombox(h, HonorAwardTimes.First);
            GameUIUtil.FillScoutAreaToolStripCombox(a, ScoutArea.Asia);
            GameUIUtil.FillBooleanCombox(b, false);
            GameUIUtil.FillBooleanToolStripCombox(bs, true);
            GameUIUtil.FillNullBooleanToolStripCombox(nb, null);

            // Passing the full value list tells Check that None is listed and selectable.
            Check(sp, () => GameUIUtil.GetServerProvider(sp),
                v => GameUIUtil.SelectServerProviderComboBox(sp, v), ServerProviders.QZone, ServerProviders.None, Values<ServerProviders>());
            Check(d.ComboBox, () => GameUIUtil.GetTrainingDifficulty(d),
                v => GameUIUtil.SelectTrainingDifficultyToolStripComboBox(d, v), TrainingDifficulty.None, TrainingDifficulty.LowLevel, Values<TrainingDifficulty>());
            Check(h.ComboBox, () => GameUIUtil.GetHonorAwardTimes(h),
                v => GameUIUtil.SelectHonorAwardTimesToolStripComboBox(h, v), HonorAwardTimes.First, HonorAwardTimes.None, Values<HonorAwardTimes>());
            Check(a.ComboBox, () => GameUIUtil.GetScoutArea(a),
                v => GameUIUtil.SelectScoutAreaToolStripComboBox(a, v), ScoutArea.Asia, ScoutArea.SoutheastDivision, Values<ScoutArea>());
            // Boolean fills list true before false.
            Check(b, () => GameUIUtil.GetBoolean(b),
                v => GameUIUtil.SelectBooleanComboBox(b, v), false, true, new[] { true, false });
            Check(bs.ComboBox, () => GameUIUtil.GetBoolean(bs),
                v => GameUIUtil.SelectBooleanToolStripComboBox(bs, v), true, false, new[] { true, false });
            // The nullable fill lists null first, then true and false.
            Check(nb.ComboBox, () => GameUIUtil.GetNullBoolean(nb),
                v => GameUIUtil.SelectNullBooleanToolStripComboBox(nb, v), null, false, new bool?[] { null, true, false });
            GameUIUtil.SelectNullBooleanToolStripComboBox(nb, null);
            // Selecting null picks the first entry.
            Assert.Equal(0, nb.SelectedIndex);
        }

        [Fact]
        public void GetFallsBackWithoutAUsableSelection()
        {
            ComboBox empty = new ComboBox(), foreign = new ComboBox();
            ToolStripComboBox strip = new ToolStripComboBox();
            foreign.Items.Add("x");
            foreign.SelectedIndex = 0;

            // A null box, a box holding an unrelated string, an empty box and an empty strip all
            // give a fallback instead of throwing.
            Assert.Equal(ServerProviders.None, GameUIUtil.GetServerProvider(null));
            Assert.Equal(ServerProviders.None, GameUIUtil.GetServerProvider(foreign));
            Assert.Equal(TrainingDifficulty.None, GameUIUtil.GetTrainingDifficulty(empty));
            Assert.Equal(HonorAwardTimes.None, GameUIUtil.GetHonorAwardTimes(foreign));
            Assert.Equal(ScoutArea.None, GameUIUtil.GetScoutArea(strip));
            Assert.False(GameUIUtil.GetBoolean(foreign) || GameUIUtil.GetBoolean(strip));
            Assert.Null(GameUIUtil.GetNullBoolean(strip));
            // The policy getter falls back to ReachTheFinal, not to None.
            Assert.Equal(TrainingSameRoomPolicy.ReachTheFinal, GameUIUtil.GetTrainingSameRoomPolicy(foreign));
            Assert.Null(GameUIUtil.GetAccountsCombox(foreign));

            // A ToolStrip fill with an unlisted value clears the selection.
            GameUIUtil.FillTrainingSameRoomPolicyToolStripCombox(strip, TrainingSameRoomPolicy.OnlyLastBoss);
            // The OnlyLastBoss selection from the fill above does not survive this one.
            GameUIUtil.FillTrainingSameRoomPolicyToolStripCombox(strip, TrainingSameRoomPolicy.None);
            Assert.Null(strip.SelectedItem);
            // With nothing selected, the getter gives its ReachTheFinal fallback.
            Assert.Equal(TrainingSameRoomPolicy.ReachTheFinal, GameUIUtil.GetTrainingSameRoomPolicy(strip));
        }

        [Fact]
        public void AccountsAreListedByGameNameAndSelectedByAccountName()
        {
            ComboBox box = new ComboBox();
            GameUIUtil.FillAccountsCombox(box, new List<AccountData>
            {
                new AccountData() { AccountName = "alpha", GameName = "阿尔法" },
                new AccountData() { AccountName = "bravo", GameName = "布拉沃", GameID = 900102 },
            });
            // Entries show GameName, while selection matches on AccountName.
            Assert.Equal(new[] { "阿尔法", "布拉沃" }, box.Items.Cast<object>().Select(box.GetItemText));
            // Filling accounts selects none.
            Assert.Null(GameUIUtil.GetAccountsCombox(box));

            GameUIUtil.SelectAccountsComboBox(box, new AccountData() { AccountName = "bravo" });
            SimpleAccountEntity bravo = GameUIUtil.GetAccountsCombox(box);
            Assert.Equal("bravo", bravo.AccountName);
            Assert.Equal(900102, bravo.GameID);

            // An AccountName that matches no entry leaves the selection as it was, and the getter
            // hands back the same object as before.
            GameUIUtil.SelectAccountsComboBox(box, new AccountData() { AccountName = "BRAVO-x" });
            Assert.Same(bravo, GameUIUtil.GetAccountsCombox(box));
        }
    }

    /// <summary>Cards pasted into the batch dialog.</summary>
    public class BatchCardPasswordFormTests : IDisposable
    {
        /// <summary>
        /// A new dialog per test, disposed after it.
        /// </summary>
        private readonly BatchCardPasswordForm m_form = new BatchCardPasswordForm();

        public void Dispose()
        {
            m_form.Dispose();
        }

        private void Enter(string text)
        {
            // The form is shown first so that Visible afterwards tells whether OK closed it.
            m_form.Show();
            ((RichTextBox)Ui.Field(m_form, "txtCardPassword")).Text = text;
            ((Button)Ui.Field(m_form, "btnOK")).PerformClick();
        }

        [Fact]
        public void SeveralCardsAreReadAndTheFormCloses()
        {
            // Two lines carry both a card number and a password; the line between them has neither
            // label, and the last line has no password.
            Enter("订单 卡号:A1,密码:P1\r\n其他说明\r\n卡号: B2 , 密码:q2\r\n卡号:C3");

            // Spaces around each value are trimmed and case is kept; the C3 line without a
            // password is dropped.
            Assert.Equal(new[] { "A1/P1", "B2/q2" }, m_form.CardList.Select(c => c.CardID + "/" + c.CardPassword));
            // Accepted input sets DialogResult to OK and hides the form.
            Assert.Equal(DialogResult.OK, m_form.DialogResult);
            Assert.False(m_form.Visible);
        }

        [Fact]
        public void TextWithoutACardIsRefusedWithTheTip()
        {
            // Empty text and a card with an empty number are both refused, the second time on the
            // same already refused form.
            foreach (string text in new[] { "", "卡号:,密码:P1" })
            {
                Enter(text);
                Assert.True(((Label)Ui.Field(m_form, "lblTip")).Visible);
                Assert.Empty(m_form.CardList);
                Assert.True(m_form.Visible);
                Assert.NotEqual(DialogResult.OK, m_form.DialogResult);
            }
        }
    }
}
