/*
 * Drives GameBO's calls against a local game server that StandInsRunning starts at
 * GameServerConfig.BaseUrl. Each test signs accounts in through m_standIns.SignIn, which returns
 * an AccountData whose cookies later calls send. A test then checks both the returned result and
 * what a follow-up listing or gold check shows. Several tests expect the same starting data: alpha
 * with 1000 gold and five of item 5001, charlie with 20 gold. They therefore depend on the new
 * server that each test instance creates and disposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>
    /// The game's client against the game server's stand-in.
    /// </summary>
    public class GameBOTests : IDisposable
    {
        private readonly StandInsRunning m_standIns = new StandInsRunning();
        /// <summary>
        /// Paths are appended directly, as in m_server + "Bag.aspx", so the base URL must end with
        /// a slash for those addresses to form.
        /// </summary>
        private readonly string m_server = GameServerConfig.BaseUrl;

        public void Dispose()
        {
            m_standIns.Dispose();
        }

        private BagItem Item(AccountData ad, long code)
        {
            // Lists the bag afresh on each call and gives null when no item has the code.
            return GameBO.Bag_ListItems(m_server, ad).Items.FirstOrDefault(i => i.ItemCode == code);
        }

        [Fact]
        public void SignInWithRightAndWrongPassword()
        {
            AccountData ad = new AccountData() { AccountName = "alpha", Password = "alpha123" };
            // A successful sign-in copies the server's account fields into ad.
            Assert.True(GameBO.Account_LoginQZone(m_server, ad).BoolResult);
            Assert.Equal("阿尔法", ad.GameName);
            Assert.Equal(101, ad.ClubID);
            Assert.Equal(900101, ad.GameID);
            Assert.Equal(12, ad.Level);
            Assert.Equal(1000, ad.Wealth.GoldCoin);
            Assert.Equal(3000, ad.TrainPoint);
            Assert.Equal("登录成功", ad.LoginMessage);

            AccountData wrong = new AccountData() { AccountName = "alpha", Password = "alpha124" };
            // A refused sign-in still records the server's message on the account and leaves
            // GameName empty.
            ResultEntity r = GameBO.Account_LoginQZone(m_server, wrong);
            Assert.False(r.BoolResult);
            Assert.Equal("密码错误", r.Message);
            Assert.Equal("密码错误", wrong.LoginMessage);
            Assert.Equal("", wrong.GameName);
            // A bag listing with the refused account gives Result 0.
            Assert.Equal(0, GameBO.Bag_ListItems(m_server, wrong).Result);
        }

        [Fact]
        public void ItemScreensRequestReportsWhetherItWasAnswered()
        {
            AccountData ad = m_standIns.SignIn("alpha");
            byte[] body = new byte[0];
            string text = "", server = "";
            // The raw request returns true once an answer came back, with the body in text.
            Assert.True(new MyWebRR().MySend_Recv("POST", m_server + "Bag.aspx", "para=1", ref body, ad.Cookies, ref text, true, true, ref server));
            Assert.StartsWith("1*", text);
            // FreePort supplies a port with nothing listening, so this request goes unanswered.
            string dead = "http://127.0.0.1:" + StandInsRunning.FreePort() + "/Bag.aspx";
            Assert.False(new MyWebRR().MySend_Recv("POST", dead, "para=1", ref body, ad.Cookies, ref text, true, true, ref server));
            // The failed request also resets text, wiping the earlier answer held in the same ref
            // variable.
            Assert.Equal("", text);
        }

        [Fact]
        public void BagListing()
        {
            BagEntity bag = GameBO.Bag_ListItems(m_server, m_standIns.SignIn("alpha"));
            Assert.Equal(1, bag.Result);
            // Items come back in the server's order, which the index-based checks below rely on.
            Assert.Equal(new long[] { 5001, 1023, 15001, 8041, 11101, 9001 }, bag.Items.Select(i => i.ItemCode));
            BagItem potion = bag.Items[0];
            Assert.Equal(1000000001, potion.ItemID);
            Assert.Equal("体力药水", potion.ItemName);
            Assert.Equal("恢复体力", potion.Info);
            Assert.Equal("使用后恢复全部球员体力", potion.Usage);
            Assert.Equal(5, potion.Amount);
            Assert.True(potion.CanSold && potion.CanUse);
            Assert.True(bag.Items[4].IsGift && !bag.Items[4].CanSold && !bag.Items[4].CanUse);
            Assert.Equal("3级特训卡", bag.Items[1].DisplayName);
        }

        [Fact]
        public void ItemSaleSearchAndPurchaseMoveTheItemAndTheGold()
        {
            AccountData alpha = m_standIns.SignIn("alpha");
            AccountData charlie = m_standIns.SignIn("charlie");

            // The arguments are the item ID, unit price 10 and amount 2; alpha's stack of 5 drops
            // to 3.
            Assert.True(GameBO.Bag_SaleItem(m_server, alpha, 1000000001, 10, 2).BoolResult);
            Assert.Equal(3, Item(alpha, 5001).Amount);

            MarketItem mk = GameBO.Bag_SearchMyLastSoldItem(m_server, charlie, alpha, 0);
            Assert.Equal("体力药水", mk.ItemName);
            Assert.Equal(2, mk.Amount);
            Assert.Equal(10, mk.UnitPrice);

            // Buying 2 at 10 moves 20 gold: alpha goes from 1000 to 1020, and charlie from 20 to
            // 0.
            Assert.True(GameBO.Bag_BuyItem(m_server, charlie, mk, 2).BoolResult);
            Assert.Equal(2, Item(charlie, 5001).Amount);
            long gold;
            GameBO.CheckAccountGold(m_server, alpha, 0, out gold);
            Assert.Equal(1020, gold);
            GameBO.CheckAccountGold(m_server, charlie, 0, out gold);
            Assert.Equal(0, gold);
            // Once bought out, the listing is no longer found.
            Assert.Null(GameBO.Bag_SearchMyLastSoldItem(m_server, charlie, alpha, 0));
        }

        [Fact]
        public void FailedPurchaseWhoseListingIsWithdrawnReturnsTheItem()
        {
            AccountData alpha = m_standIns.SignIn("alpha");
            AccountData charlie = m_standIns.SignIn("charlie");
            GameBO.Bag_SaleItem(m_server, alpha, 1000000001, 100, 3);
            MarketItem mk = GameBO.Bag_SearchMyLastSoldItem(m_server, charlie, alpha, 0);

            // 3 at 100 costs 300, far above charlie's 20, so the purchase fails.
            ResultEntity buy = GameBO.Bag_BuyItem(m_server, charlie, mk, 3);
            Assert.False(buy.BoolResult);
            Assert.Equal("金币不足", buy.Message);
            // The buyer cannot withdraw the listing; the seller can, and the 3 listed items
            // return, restoring 5.
            Assert.False(GameBO.Bag_CancelTrade(m_server, charlie, mk).BoolResult);
            Assert.True(GameBO.Bag_CancelTrade(m_server, alpha, mk).BoolResult);
            Assert.Equal(5, Item(alpha, 5001).Amount);
            Assert.Null(Item(charlie, 5001));
        }

        [Fact]
        public void GoldCheckThatFallsShort()
        {
            long gold;
            // With 20 gold against a need of 21 the check fails, but the current gold is still
            // written to the out value.
            Assert.False(GameBO.CheckAccountGold(m_server, m_standIns.SignIn("charlie"), 21, out gold));
            Assert.Equal(20, gold);
        }

        [Fact]
        public void SecondPasswordRightAndWrong()
        {
            AccountData bravo = m_standIns.SignIn("bravo");
            // True means a second password is still required.
            Assert.True(GameBO.Account_CheckTowPas(m_server, bravo));
            Assert.False(GameBO.Account_SubmitTowPas(m_server, bravo, "b2pas"));
            Assert.True(GameBO.Account_CheckTowPas(m_server, bravo));
            Assert.True(GameBO.Account_SubmitTowPas(m_server, bravo, "b2pass"));
            Assert.False(GameBO.Account_CheckTowPas(m_server, bravo));
            // alpha has no second password to ask for.
            Assert.False(GameBO.Account_CheckTowPas(m_server, m_standIns.SignIn("alpha")));
        }

        [Fact]
        public void TrainingSpendsPointsAndRaisesTheAbility()
        {
            AccountData alpha = m_standIns.SignIn("alpha");
            LineUpEntity lineup = GameBO.Player_ListPlayers(m_server, alpha, 0);
            Assert.True(lineup.Success);
            Assert.Equal(7, lineup.Players.Count);
            PlayerEntity player = lineup.Players.Single(p => p.Name == "周游");
            Assert.Equal(PlayerPosition.SmallForward, player.Position);
            Assert.Equal(12, player.Abilities.Count);
            // The first number, 56, is the start value that the spend sum below uses for this
            // ability.
            Assert.Equal("56/51", player.Abilities[1].AbilityStr);

            ResultEntity r = GameBO.Player_TrainToMaxAbility(m_server, alpha, player, new List<int>() { 0, 1 });
            Assert.True(r.BoolResult, r.Message);
            PlayerEntity trained = GameBO.Player_ListPlayers(m_server, alpha, 0).Players.Single(p => p.Name == "周游");
            // Spending is the sum of CalculateNeedTrainPoint from each start value (55 and 56) to
            // the value reached.
            long spent = GameUtil.CalculateNeedTrainPoint(55, (long)trained.Abilities[0].Ability)
                + GameUtil.CalculateNeedTrainPoint(56, (long)trained.Abilities[1].Ability);
            Assert.True(trained.Abilities[0].Ability > 55 && trained.Abilities[1].Ability > 56);
            Assert.Equal(3000 - spent, GameBO.GetTrainPoint(m_server, alpha));
            Assert.Equal(3000 - spent, alpha.TrainPoint);
            // The next step for ability 1 costs more than what is left, which is why training
            // stopped there.
            Assert.True(GameUtil.CalculateNeedTrainPoint((long)trained.Abilities[1].Ability) > alpha.TrainPoint);

            // With those points left, training abilities 2 and 3 fails, and the message is checked
            // verbatim.
            ResultEntity none = GameBO.Player_TrainToMaxAbility(m_server, alpha, player, new List<int>() { 2, 3 });
            Assert.False(none.BoolResult);
            Assert.Equal("三分 训练点不足", none.Message);
        }

        [Fact]
        public void PlayerSaleAndPurchase()
        {
            AccountData alpha = m_standIns.SignIn("alpha");
            AccountData charlie = m_standIns.SignIn("charlie");
            List<PlayerEntity> players = GameBO.Player_ListPlayers(m_server, alpha, 0).Players;
            PlayerEntity bench = players.Single(p => p.Name == "周游");
            Assert.True(bench.CanSold);
            Assert.False(GameBO.Player_Sale(m_server, alpha, players.Single(p => p.Name == "吴用"), 20).BoolResult);

            Assert.True(GameBO.Player_Sale(m_server, alpha, bench, 20).BoolResult);
            ResultEntity wrongPrice = GameBO.Player_Buy(m_server, charlie, bench, 10);
            // A buy price that differs from the listing's 20 is refused with code -2.
            Assert.Equal(-2, wrongPrice.IntResult);
            Assert.True(GameBO.Player_Buy(m_server, charlie, bench, 20).BoolResult);
            Assert.Contains(GameBO.Player_ListPlayers(m_server, charlie, 0).Players, p => p.Name == "周游");
            Assert.DoesNotContain(GameBO.Player_ListPlayers(m_server, alpha, 0).Players, p => p.Name == "周游");
            long gold;
            GameBO.CheckAccountGold(m_server, alpha, 0, out gold);
            // The seller receives the full 20, so alpha ends with 1020.
            Assert.Equal(1020, gold);
        }

        [Fact]
        public void ChiefCoachSearchFillsTheList()
        {
            List<ChiefCoach> coaches = new List<ChiefCoach>();
            // The search fills the list passed in instead of returning one.
            GameBO.Employee_SearchChiefCoach(m_server, m_standIns.SignIn("alpha"), coaches);
            Assert.Equal(new[] { "老杨", "老方", "老白" }, coaches.Select(c => c.Name));
            // ToString joins the name, two skill texts and the price with ", ".
            Assert.Equal("老白, A-外线进攻+7, D-包夹内线+6, 5000", coaches[2].ToString());
        }

        [Fact]
        public void BroadcastIsKept()
        {
            Assert.True(GameBO.Message_BroadcastMsg(m_server, m_standIns.SignIn("alpha"), "收购特训卡").BoolResult);
            // The server keeps each broadcast as the sender's GameName, a colon, a space and the
            // text.
            Assert.Equal(new[] { "阿尔法: 收购特训卡" }, m_standIns.Game.Data.Broadcasts);
        }
    }
}
