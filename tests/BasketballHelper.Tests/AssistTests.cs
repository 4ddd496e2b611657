/*
 * Tests the command-line argument parser and the process-wide DataCenter. ArgumentCollection is
 * built from a string array, optionally with a start and an end index. It is read through its
 * indexer, LINQ, HasFlag and GetParameter. The DataCenter tests share the DataCenter.Current
 * singleton, so the constructor and Dispose clear its training queue, and Dispose restores the two
 * account lists that tests replace. xUnit creates a class instance per test, so this setup and
 * cleanup runs around each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LotteryHelper;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>The command-line parser's entries and lookups.</summary>
    public class ArgumentCollectionTests
    {
        [Fact]
        public void FlagsParametersAndCommandsWithEitherPrefix()
        {
            // Spaces are trimmed, / and - both mark a named entry, and the value starts after the
            // first colon; "-:x" has an empty name and yields no entry, so four names remain.
            ArgumentCollection args = new ArgumentCollection(new[] { " /debug ", "-name:Bob", "run", "-:x", "/path:c:\\x" });

            Assert.Equal(new[] { "debug", "name", "run", "path" }, args.Select(a => a.Name));
            Assert.True(args[0].IsFlag && !args[0].IsParameter && args[0].Value == "");
            Assert.True(args[1].IsParameter && args[1].Value == "Bob");
            Assert.True(!args[2].IsFlag && !args[2].IsParameter);
            // Only the first colon splits, so the drive colon in c:\x stays in the value.
            Assert.Equal("c:\\x", args[3].Value);
        }

        [Fact]
        public void CountIsAnEndIndexClippedToTheArguments()
        {
            string[] items = { "a", "b", "c", "d", "e" };
            // The third argument is an end index, not a length: (1, 3) takes indices 1 and 2.
            Assert.Equal(new[] { "b", "c" }, new ArgumentCollection(items, 1, 3).Select(a => a.Name));
            // An end of 99, past the five items, is clipped to 5 rather than throwing.
            Assert.Equal(new[] { "d", "e" }, new ArgumentCollection(items, 3, 99).Select(a => a.Name));
            Assert.Equal(new[] { "d", "e" }, new ArgumentCollection(items, 3).Select(a => a.Name));
        }

        [Fact]
        public void LookupsIgnoreCaseUnlessAskedAndMatchOnlyTheirKind()
        {
            ArgumentCollection args = new ArgumentCollection(new[] { "/Debug", "-Mode:fast" });

            Assert.True(args.HasFlag("DEBUG"));
            // Passing false makes the match exact: Debug matches /Debug, while debug does not.
            Assert.True(args.HasFlag("Debug", false));
            Assert.False(args.HasFlag("debug", false));
            // Mode is a parameter, so HasFlag does not find it.
            Assert.False(args.HasFlag("mode"));
            Assert.Equal("fast", args.GetParameter("MODE").Value);
            Assert.Equal("fast", args.GetParameter("Mode", false).Value);
        }

        [Fact]
        public void GetParameterWithoutAMatchGivesAnEmptyEntry()
        {
            ArgumentCollection args = new ArgumentCollection(new[] { "/debug", "-Mode:fast" });

            // One miss is a case mismatch under the exact lookup; the other is a name that exists
            // only as a flag.
            foreach (ArgEntity miss in new[] { args.GetParameter("mode", false), args.GetParameter("debug") })
            {
                // A miss gives a non-null entry with empty strings, so Value can be read without a
                // null check.
                Assert.NotNull(miss);
                Assert.Equal("", miss.Name);
                Assert.Equal("", miss.Value);
                Assert.False(miss.IsFlag || miss.IsParameter);
            }
        }
    }

    /// <summary>The shared DataCenter's training queue, service days, server-check timer, name lookups.</summary>
    public class DataCenterTests : IDisposable
    {
        private readonly DataCenter m_dc = DataCenter.Current;
        private readonly IList<AccountData> m_oldDatas = DataCenter.Current.AccountDatas;
        private readonly IList<Account> m_oldAccounts = DataCenter.Current.TotalAccounts;

        public DataCenterTests()
        {
            m_dc.ClearTrainingWait();
        }

        public void Dispose()
        {
            m_dc.ClearTrainingWait();
            m_dc.AccountDatas = m_oldDatas;
            m_dc.TotalAccounts = m_oldAccounts;
        }

        [Fact]
        public void TrainingPassesFirstComerThenWhenWaitersExceedThreeTimesThePassed()
        {
            Assert.False(m_dc.TrainingNeedToWait(5, "a"));
            // 1 passed: up to 3 waiting (3 < 3 does not hold) the next one waits too.
            foreach (string name in new[] { "b", "c", "d", "e" })
                Assert.True(m_dc.TrainingNeedToWait(5, name));
            // 1 passed, 4 waiting.
            Assert.False(m_dc.TrainingNeedToWait(5, "f"));
            // Counts are kept per first argument: b still waits at 5 but is the first comer at 6.
            Assert.False(m_dc.TrainingNeedToWait(6, "b"));
        }

        [Fact]
        public void TrainingWaitEndCountsTheAccountAsPassed()
        {
            Assert.False(m_dc.TrainingNeedToWait(5, "a"));
            foreach (string name in new[] { "b", "c", "d", "e" })
                Assert.True(m_dc.TrainingNeedToWait(5, name));
            // TrainingWaitEnd moves b to the passed side, leaving a and b passed and c, d, e
            // waiting; f then sees 3 waiters, which is not more than 3 × 2.
            m_dc.TrainingWaitEnd(5, "b");
            // 2 passed: 4 waiting are not enough; with b still waiting g would pass.
            Assert.True(m_dc.TrainingNeedToWait(5, "f"));
            Assert.True(m_dc.TrainingNeedToWait(5, "g"));
        }

        [Fact]
        public void ClearTrainingWaitLetsTheNextCallerPass()
        {
            Assert.False(m_dc.TrainingNeedToWait(5, "a"));
            Assert.True(m_dc.TrainingNeedToWait(5, "b"));
            // Clearing forgets the passed caller too, so b becomes the first comer.
            m_dc.ClearTrainingWait();
            Assert.False(m_dc.TrainingNeedToWait(5, "b"));
        }

        [Fact]
        public void AccountOutOfServiceWithoutDaysOrPastTheEnd()
        {
            m_dc.TotalAccounts = new[] { 30, 0, -1 }.Select(days => new Account() { ServiceDay = days }).ToList();
            // Zero or negative service days are out of service, and so is index 3, past the end of
            // the three-account list.
            Assert.Equal(new[] { false, true, true, true }, Enumerable.Range(0, 4).Select(m_dc.IsAccountOutOfService));
        }

        [Fact]
        public void ServerCheckFallsDueAnHourAfterTheLastOne()
        {
            // The property is not public, so reflection sets it; a rename would make GetProperty
            // return null and SetValue throw.
            PropertyInfo last = typeof(DataCenter).GetProperty("LastCheckServerTime", BindingFlags.NonPublic | BindingFlags.Instance);
            last.SetValue(m_dc, DateTime.Now.AddHours(-1));
            Assert.True(m_dc.NeedToCheckServerTime);
            // OnServerChecked restarts the hour, so the check stops being due.
            m_dc.OnServerChecked();
            Assert.False(m_dc.NeedToCheckServerTime);
        }

        [Fact]
        public void UnknownNamesGiveFreshEmptyObjectsThatAreNotAdded()
        {
            AccountData alphaData = new AccountData() { AccountName = "alpha" };
            Account alpha = new Account() { AccountName = "alpha" };
            m_dc.AccountDatas = new List<AccountData> { alphaData };
            m_dc.TotalAccounts = new List<Account> { alpha };

            Assert.Same(alphaData, m_dc.GetAccountDataByName("alpha"));
            Assert.Same(alpha, m_dc.GetAccountByName("alpha"));

            // Lookups are case-sensitive, so ALPHA misses even though alpha is stored.
            AccountData unknownData = m_dc.GetAccountDataByName("ALPHA");
            Account unknown = m_dc.GetAccountByName("ALPHA");
            Assert.Equal("", unknownData.AccountName);
            Assert.True(string.IsNullOrEmpty(unknown.AccountName));
            // The objects returned for a miss are not added to either list.
            Assert.Single(m_dc.AccountDatas);
            Assert.Single(m_dc.TotalAccounts);
        }
    }
}
