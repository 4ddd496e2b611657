/*
 * Tests TrainMatchRoomCollection, which keeps rooms in lists keyed by level, and the derived flags
 * of SingleRoom, PlayerEntity and BagItem. Small helpers (Room, Item, Codes) build fresh objects.
 * Each flag is checked at the edges of its range, so moving any boundary fails a single assertion.
 */
using System;
using System.Linq;
using Xunit;

namespace BasketballHelper.Tests
{
    /// <summary>Training-match rooms by level, and a room's flags.</summary>
    public class TrainMatchRoomTests
    {
        private readonly TrainMatchRoomCollection m_rooms = new TrainMatchRoomCollection();

        /// <summary>
        /// Capacity defaults to 10 and count to 0; State is left at its default.
        /// </summary>
        private static SingleRoom Room(long id, int capacity = 10, int count = 0)
        {
            return new SingleRoom() { RoomID = id, Capacity = capacity, PlayerCount = count };
        }

        [Fact]
        public void AddRoomIgnoresADuplicateAndStartsANewLevel()
        {
            SingleRoom first = Room(1);
            m_rooms.AddRoom(3, first);
            // A second room with the same RoomID at the same level is ignored, so the first
            // instance stays.
            m_rooms.AddRoom(3, Room(1));
            Assert.Same(first, m_rooms.GetRoomsByLevel(3).Single());

            SingleRoom other = Room(2);
            m_rooms.AddRoom(4, other);
            Assert.Equal(new[] { 3, 4 }, m_rooms.Keys.OrderBy(k => k));
            Assert.Same(other, m_rooms[4].Single());
        }

        [Fact]
        public void RemoveRoomByIDAloneOrWithItsLevel()
        {
            m_rooms.AddRoom(3, Room(1));
            m_rooms.AddRoom(3, Room(2));
            m_rooms.AddRoom(4, Room(3));

            m_rooms.RemoveRoom(1L);
            Assert.Equal(new long[] { 2 }, m_rooms[3].Select(r => r.RoomID));
            // Room 3 sits at level 4, so removing it under level 3 changes nothing.
            m_rooms.RemoveRoom(3, 3L);
            Assert.Equal(new long[] { 3 }, m_rooms[4].Select(r => r.RoomID));
            m_rooms.RemoveRoom(4, 3L);
            // Removing the last room leaves the level as an empty list rather than a missing key.
            Assert.Empty(m_rooms[4]);
        }

        [Fact]
        public void HasRoomByIDLooksOnlyAtTheGivenLevel()
        {
            m_rooms.AddRoom(3, Room(7));
            Assert.True(m_rooms.HasRoomByID(3, 7));
            Assert.False(m_rooms.HasRoomByID(4, 7));
        }

        [Fact]
        public void GetFirstRoomByLevelFallsBackToANewRoom()
        {
            SingleRoom first = Room(1);
            m_rooms.AddRoom(3, first);
            m_rooms.AddRoom(3, Room(2));
            Assert.Same(first, m_rooms.GetFirstRoomByLevel(3));

            m_rooms.RemoveRoom(3, 1L);
            m_rooms.RemoveRoom(3, 2L);
            // An emptied level and a level never used both yield a new room instead of null.
            foreach (SingleRoom fallback in new[] { m_rooms.GetFirstRoomByLevel(3), m_rooms.GetFirstRoomByLevel(9) })
            {
                Assert.Equal(0, fallback.RoomID);
                Assert.Equal(RoomState.GameOver, fallback.State);
            }
        }

        [Fact]
        public void RoomFlagsFollowCountAndCapacity()
        {
            // IsEmpty needs a count of 0 and a capacity above 0.
            Assert.True(Room(1, 4, 0).IsEmpty);
            Assert.False(Room(1, 4, 1).IsEmpty);
            Assert.False(Room(1, 0, 0).IsEmpty);

            // IsFull holds when the count equals the capacity; an overfilled room (11 of 10) and a
            // zero-capacity room are not full.
            Assert.True(Room(1, 10, 10).IsFull);
            Assert.False(Room(1, 10, 11).IsFull);
            Assert.False(Room(1, 0, 0).IsFull);

            Assert.True(Room(1, 1).IsVIP);
            Assert.False(Room(1, 2).IsVIP);
        }

        [Fact]
        public void NoRoomCanBeJoinedWhileGameOverIsTheOnlyState()
        {
            // With GameOver as the only RoomState, every room built here is in GameOver, so
            // CanJoin stays false even with free places.
            Assert.Equal(new[] { RoomState.GameOver }, Enum.GetValues(typeof(RoomState)).Cast<RoomState>());
            Assert.False(Room(1, 10, 2).CanJoin);
            Assert.False(Room(1, 4).CanJoin);
            Assert.False(m_rooms.GetFirstRoomByLevel(1).CanJoin);
        }
    }

    /// <summary>A player's binding, sale and awareness texts; a bag item's categories by code.</summary>
    public class PlayerAndBagItemTests
    {
        [Fact]
        public void AceOrOwnerStateOneBindsAndAnyFlagStopsTheSale()
        {
            Func<byte, byte, PlayerEntity> player = (state, owner) => new PlayerEntity() { State = state, OwnerState = owner };
            // OwnerState 1 and 91 both bind; 0 does not.
            Assert.True(player(0, 1).IsBind && player(0, 91).IsBind);
            Assert.False(player(0, 0).IsBind);

            // Among the players tested, only the one with both bytes at zero can be sold; State 2,
            // OwnerState 91 and OwnerState 1 each stop the sale.
            Assert.True(player(0, 0).CanSold);
            Assert.False(player(2, 0).CanSold || player(0, 91).CanSold || player(0, 1).CanSold);
        }

        [Fact]
        public void AwarenessShowsZeroBelowLevelFourAndTheScaledValueFromIt()
        {
            PlayerEntity low = new PlayerEntity() { Level = 3, AttackAwareness = 46, DefendAwareness = 54 };
            Assert.Equal("0", low.AttackAwarnessStr);
            Assert.Equal("0", low.DefendAwarenessStr);

            PlayerEntity four = new PlayerEntity() { Level = 4, AttackAwareness = 46, DefendAwareness = 54 };
            // The expected values fit (awareness − 30) / 8: 46 gives 2, 54 gives 3, 34 gives 0.5
            // and 22 gives −1.
            Assert.Equal("2", four.AttackAwarnessStr);
            Assert.Equal("3", four.DefendAwarenessStr);
            four.AttackAwareness = 34;
            four.DefendAwareness = 22;
            // string.Format renders 0.5 in the current culture, so the expected text uses the same
            // decimal separator.
            Assert.Equal(string.Format("{0}", 0.5), four.AttackAwarnessStr);
            Assert.Equal("-1", four.DefendAwarenessStr);
        }

        private static BagItem Item(long code)
        {
            return new BagItem() { ItemCode = code, ItemName = "N" };
        }

        private static long[] Codes(Func<BagItem, bool> flag, params long[] codes)
        {
            return codes.Where(c => flag(Item(c))).ToArray();
        }

        [Fact]
        public void CategoryFlagsUseInclusiveCodeRanges()
        {
            // Each range is probed at both ends and one step outside them: CanMerge covers
            // 1001–2065 and 15001–15028, IsGift 11101–11105 and 13000–13002.
            Assert.Equal(new long[] { 1001, 2065, 15001, 15028 },
                Codes(i => i.CanMerge, 1000, 1001, 2065, 2066, 15000, 15001, 15028, 15029));
            Assert.Equal(new long[] { 11101, 11105, 13000, 13002 },
                Codes(i => i.IsGift, 11100, 11101, 11105, 11106, 12999, 13000, 13002, 13003));
            Assert.Equal(new long[] { 8041, 8054 }, Codes(i => i.IsLuck, 8040, 8041, 8054, 8055));
            Assert.Equal(new long[] { 1001, 1999 }, Codes(i => i.IsLuxury, 1000, 1001, 1999, 2000));
        }

        [Fact]
        public void DisplayNameShowsTheLevelFrom1001To3000()
        {
            // Codes 1001 to 3000 get a level prefix whose number equals the code's last digit
            // (1023 gives 3, 3000 gives 0); 1000, 3001 and 8041 show the bare name.
            Assert.Equal(new[] { "1级N", "3级N", "0级N", "N", "N", "N" },
                new long[] { 1001, 1023, 3000, 1000, 3001, 8041 }.Select(c => Item(c).DisplayName));
        }
    }
}
