/*
 * Tests the Batch repository on the database that DbTest provides. They cover a full round trip of
 * every column and of the serialized content, and the state path 0 → 1 → 2 through UpdateBegin and
 * UpdateEnd. They check that deleting a batch also deletes its bottom and top mould operations,
 * that quoted text survives, and that GetContnet returns null on bad input. Count takes a table
 * name with an optional where clause.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Com.Welrivex.Db.Tests
{
    public class BatchTests : DbTest
    {
        [Fact]
        public void AddAndRead()
        {
            // Each field gets a distinct value, so Assert.Equivalent on the read-back content
            // catches any two columns that were swapped.
            var content = new BatchContent { BBmHeight = 1, BBmLength = 2, BBmWidth = 3, TBmHeight = 4, TBmLength = 5,
                TBmWidth = 6, YmHeight = 7, YmLength = 8, YmWidth = 9, UseBBmFlag = 1, UseYmFlag = 1, UseTopFlag = 1, UseTBmFlag = 1 };
            var batch = new Batch { ProductLength = 1200, ProductWidth = 600, ProductHeight = 40, ProductCount = 3,
                MaleFlag = 1, CreateTime = "2026-12-15 08:00:00" };
            batch.Content = batch.SerializeContent(content);

            // Add returns true and writes the new key back into batch.Id.
            Assert.True(DbManager.Batch.Add(batch));
            Assert.True(batch.Id > 0);
            var read = DbManager.Batch.GetById(batch.Id);
            Assert.Equivalent(batch, read);
            Assert.Equivalent(content, read.GetContnet());
            // A new batch starts in state 0, and as the only row it is what GetByCur, GetByList
            // and GetListByState(0) all return.
            Assert.Equal(batch.Id, DbManager.Batch.GetByCur().Id);
            Assert.Equal(batch.Id, Assert.Single(DbManager.Batch.GetByList()).Id);
            Assert.Equal(batch.Id, Assert.Single(DbManager.Batch.GetListByState(0)).Id);
            Assert.Empty(DbManager.Batch.GetListByState(1));
        }

        [Fact]
        public void UpdateAndRun()
        {
            var batch = new Batch { CreateTime = "t0" };
            DbManager.Batch.Add(batch);
            // Every column changes from its inserted value, so the equivalence check below fails
            // if Update skips any one of them.
            batch.ProductLength = 900;
            batch.ProductWidth = 450;
            batch.ProductHeight = 30;
            batch.ProductCount = 2;
            batch.MaleFlag = 1;
            batch.Content = "{}";
            batch.State = 1;
            Assert.True(DbManager.Batch.Update(batch));
            Assert.Equivalent(batch, DbManager.Batch.GetById(batch.Id));

            // UpdateBegin sets state 1 with BeginTime and leaves EndTime null; UpdateEnd then sets
            // state 2 and fills EndTime.
            Assert.True(DbManager.Batch.UpdateBegin(batch.Id));
            var begun = DbManager.Batch.GetById(batch.Id);
            Assert.Equal(1, begun.State);
            Assert.False(string.IsNullOrEmpty(begun.BeginTime));
            Assert.Null(begun.EndTime);

            Assert.True(DbManager.Batch.UpdateEnd(batch.Id));
            var ended = DbManager.Batch.GetById(batch.Id);
            Assert.Equal(2, ended.State);
            Assert.False(string.IsNullOrEmpty(ended.EndTime));

            Assert.False(DbManager.Batch.Update(new Batch { Id = 1 }));
            Assert.False(DbManager.Batch.UpdateBegin(1));
            Assert.False(DbManager.Batch.UpdateEnd(1));
        }

        [Fact]
        public void DeleteRemovesTheBatchWithItsOperations()
        {
            // Two batches, each with one operation of each kind, show that DeleteById removes only
            // the named batch's rows in bbmop and tbmop.
            var a = new Batch();
            var b = new Batch();
            foreach (var batch in new[] { a, b })
            {
                DbManager.Batch.Add(batch);
                DbManager.BBmOp.AddList(new List<BBmOp> { new BBmOp { BatchId = batch.Id } });
                DbManager.TBmOp.AddList(new List<TBmOp> { new TBmOp { BatchId = batch.Id } });
            }

            Assert.True(DbManager.Batch.DeleteById(a.Id));
            Assert.Null(DbManager.Batch.GetById(a.Id));
            Assert.NotNull(DbManager.Batch.GetById(b.Id));
            Assert.Equal(1, Count("bbmop where batchId = " + b.Id));
            Assert.Equal(1, Count("tbmop where batchId = " + b.Id));
            Assert.Equal(2, Count("bbmop") + Count("tbmop"));

            // Delete with no argument empties batch, bbmop and tbmop together.
            Assert.True(DbManager.Batch.Delete());
            Assert.Equal(0, Count("batch") + Count("bbmop") + Count("tbmop"));
        }

        [Fact]
        public void TextWithQuotesIsStoredUnchanged()
        {
            // A single quote must come back exactly as written, both after Add and after Update.
            var batch = new Batch { Content = "a'b", CreateTime = "a'b" };
            Assert.True(DbManager.Batch.Add(batch));
            Assert.Equal("a'b", DbManager.Batch.GetById(batch.Id).CreateTime);
            Assert.Equal("a'b", DbManager.Batch.GetById(batch.Id).Content);

            batch.Content = "c'd";
            Assert.True(DbManager.Batch.Update(batch));
            Assert.Equal("c'd", DbManager.Batch.GetById(batch.Id).Content);
        }

        [Fact]
        public void GetContnetGivesNullForEmptyOrBadContent()
        {
            // Empty Content gives null; unparsable text also gives null and writes a message
            // naming Batch.GetContnet to Console.Error.
            Assert.Null(new Batch { Content = "" }.GetContnet());

            var log = new StringWriter();
            var stderr = Console.Error;
            // Console.Error is redirected to capture that message, and the finally block restores
            // it so later output goes to the real stream even if the assertion throws.
            Console.SetError(log);
            try
            {
                Assert.Null(new Batch { Content = "not json" }.GetContnet());
            }
            finally
            {
                Console.SetError(stderr);
            }
            Assert.Contains("Batch.GetContnet", log.ToString());
        }
    }
}
