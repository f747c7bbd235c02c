/*
 * Tests the BBmOp and TBmOp repositories. They cover bulk insert, lookups by id, state and cap,
 * maximum aggregates, single and bulk state updates, deletion by serial number, and full deletion.
 * Bottom mould operations count as finished from state 5 and top mould operations from state 2,
 * which is what GetNotFinishCount measures.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Com.Welrivex.Db.Tests
{
    public class OpTests : DbTest
    {
        [Fact]
        public void BottomMouldOperations()
        {
            var repo = DbManager.BBmOp;
            // Two rows share SerialNo 2, so DeleteBySerialNo removes both, and two share CapId 2
            // for GetListByCapId. The third row starts at state 5.
            var ops = new List<BBmOp>
            {
                new BBmOp { BatchId = 1, SerialNo = 1, SlId = 3, SlLength = 100, CompentLength = 200, CutLength = 50,
                    LostFlag = 1, CapId = 2, CapCount = 5 },
                new BBmOp { BatchId = 1, SerialNo = 2, SlId = 7, CapId = 4 },
                new BBmOp { BatchId = 1, SerialNo = 2, SlId = 5, CapId = 2, State = 5 },
            };
            Assert.True(repo.AddList(ops));

            var first = repo.GetById(ops[0].Id);
            Assert.Equal((3, 2, 0), (first.SlId, first.CapId, first.State));
            var pending = repo.GetByState(0);
            // This comparison is order-sensitive, so GetByState returns the pending rows in insert
            // order here.
            Assert.Equal(new[] { ops[0].Id, ops[1].Id }, pending.Select(x => x.Id));
            Assert.Equal((100, 200, 50, 5), (pending[0].SlLength, pending[0].CompentLength, pending[0].CutLength, pending[0].CapCount));
            // LostFlag 1 reads back as IsLost true.
            Assert.True(pending[0].IsLost);
            // The order of GetListByCapId is not relied on, so the ids are sorted before
            // comparing.
            Assert.Equal(new[] { ops[0].Id, ops[2].Id }, repo.GetListByCapId(2).Select(x => x.Id).OrderBy(x => x));
            Assert.Empty(repo.GetListByCapId(9));
            // Across the three rows the maxima are SerialNo 2, CapId 4 and SlId 7.
            Assert.Equal((2, 4, 7), (repo.GetMaxSerialNo(), repo.GetMaxCapId(), repo.GetMaxSlId()));

            Assert.True(repo.UpdateStateById(ops[0].Id, 5));
            Assert.True(repo.UpdateStateByIds(new List<long> { ops[1].Id }, 5));
            Assert.Empty(repo.GetByState(0));
            Assert.Equal(3, repo.GetByState(5).Count);

            // This removes ops[1] and ops[2], leaving ops[0] as the only row in state 5.
            Assert.True(repo.DeleteBySerialNo(2));
            Assert.Equal(ops[0].Id, Assert.Single(repo.GetByState(5)).Id);
            Assert.True(repo.Delete());
            Assert.Equal(0, Count("bbmop"));
        }

        [Fact]
        public void BottomMouldNotFinishedCountsBelowState5()
        {
            // States 0 and 4 count as unfinished and 5 does not, giving 2.
            DbManager.BBmOp.AddList(new List<BBmOp> { new BBmOp { State = 0 }, new BBmOp { State = 4 }, new BBmOp { State = 5 } });
            Assert.Equal(2, DbManager.BBmOp.GetNotFinishCount());
        }

        [Fact]
        public void TopMouldOperations()
        {
            var repo = DbManager.TBmOp;
            // States 0, 1 and 2 are inserted, so two rows are unfinished at the start.
            var ops = new List<TBmOp>
            {
                new TBmOp { BatchId = 1, SerialNo = 1, SlId = 3, SlLength = 100, CompentLength = 200, CutLength = 50, LostFlag = 1 },
                new TBmOp { BatchId = 1, SerialNo = 2, SlId = 7, State = 1 },
                new TBmOp { BatchId = 1, SerialNo = 2, SlId = 5, State = 2 },
            };
            Assert.True(repo.AddList(ops));

            var first = repo.GetById(ops[0].Id);
            Assert.Equal((3, 100, 200, 0), (first.SlId, first.SlLength, first.CompentLength, first.State));
            Assert.True(first.IsLost);
            Assert.Equal(50, Assert.Single(repo.GetByState(0)).CutLength);
            Assert.Equal(2, repo.GetNotFinishCount());
            Assert.Equal((2, 7), (repo.GetMaxSerialNo(), repo.GetMaxSlId()));

            Assert.True(repo.UpdateStateById(ops[0].Id, 2));
            Assert.True(repo.UpdateStateByIds(new List<long> { ops[1].Id }, 2));
            Assert.Equal(0, repo.GetNotFinishCount());
            // After both updates all three rows sit at state 2, returned in insert order.
            Assert.Equal(new[] { ops[0].Id, ops[1].Id, ops[2].Id }, repo.GetByState(2).Select(x => x.Id));

            Assert.True(repo.DeleteBySerialNo(2));
            Assert.Equal(1, Count("tbmop"));
            Assert.True(repo.Delete());
            Assert.Equal(0, Count("tbmop"));
        }

        [Fact]
        public void MaxIsZeroOnEmptyTables()
        {
            // On empty tables every maximum comes back as 0 instead of null or an exception.
            Assert.Equal((0, 0, 0), (DbManager.BBmOp.GetMaxSerialNo(), DbManager.BBmOp.GetMaxCapId(), DbManager.BBmOp.GetMaxSlId()));
            Assert.Equal((0, 0), (DbManager.TBmOp.GetMaxSerialNo(), DbManager.TBmOp.GetMaxSlId()));
        }
    }
}
