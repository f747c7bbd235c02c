/*
 * Tests the history repository, which copies a batch with its bottom and top mould operations into
 * his_batch, his_bbmop and his_tbmop. Archiving is idempotent and all-or-nothing, and the history
 * is trimmed to its 70 newest batches.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Com.Welrivex.Db.Tests
{
    public class HisBatchTests : DbTest
    {
        [Fact]
        public void DeleteHisArchivesTheCurrentBatchOnce()
        {
            var batch = new Batch();
            DbManager.Batch.Add(batch);
            DbManager.BBmOp.AddList(new List<BBmOp> { new BBmOp { BatchId = batch.Id } });
            DbManager.TBmOp.AddList(new List<TBmOp> { new TBmOp { BatchId = batch.Id } });

            // Two rounds show that a repeated DeleteHis adds no second copy to any history table.
            for (int i = 0; i < 2; i++)
            {
                DbManager.His.DeleteHis();
                Assert.Equal(batch.Id, Assert.Single(DbManager.His.GetIdListByAll()).Id);
                Assert.Equal(1, Count("his_bbmop where batchId = " + batch.Id));
                Assert.Equal(1, Count("his_tbmop where batchId = " + batch.Id));
            }

            // His.Delete removes the batch from all three history tables.
            Assert.True(DbManager.His.Delete(batch.Id));
            Assert.Equal(0, Count("his_batch") + Count("his_bbmop") + Count("his_tbmop"));
        }

        [Fact]
        public void FailingAddListRollsBackWhole()
        {
            var batch = new Batch();
            DbManager.Batch.Add(batch);
            DbManager.BBmOp.AddList(new List<BBmOp> { new BBmOp { BatchId = batch.Id } });
            Assert.True(DbManager.His.AddList());

            // his_batch takes the copy again; his_bbmop then fails on its key.
            Sql("delete from his_batch");
            // With his_batch emptied, the copy of the batch goes in again, but the his_bbmop copy
            // hits its key. The rollback leaves (0, 1, 0).
            Assert.False(DbManager.His.AddList());
            Assert.Equal((0, 1, 0), (Count("his_batch"), Count("his_bbmop"), Count("his_tbmop")));
        }

        [Fact]
        public void DeleteHisKeepsThe70Newest()
        {
            // 71 batches is one over the limit, so exactly the oldest one, batches[0], must be
            // dropped.
            var batches = Enumerable.Range(0, 71).Select(i => new Batch()).ToList();
            batches.ForEach(b => DbManager.Batch.Add(b));
            Assert.True(DbManager.His.AddList());
            DbManager.Batch.Delete();

            DbManager.His.DeleteHis();
            var ids = DbManager.His.GetIdListByAll().Select(x => x.Id).ToList();
            Assert.Equal(70, ids.Count);
            Assert.DoesNotContain(batches[0].Id, ids);
        }
    }
}
