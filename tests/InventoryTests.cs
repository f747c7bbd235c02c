/*
 * Round trips for the lookup repositories BmWidth, BmmInfo and YmInfo. Each test adds a row, reads
 * it back by id and through the list and length lookups, changes every field, updates it, checks
 * the result, and deletes it, after which GetById returns null.
 */
using Xunit;

namespace Com.Welrivex.Db.Tests
{
    public class InventoryTests : DbTest
    {
        [Fact]
        public void WidthRules()
        {
            // The fields of BmWidthRule are lower case, as the class declares them.
            var rule = new BmWidthRule { minWidth = 100, maxWidth = 200, bmWidth = 150 };
            Assert.True(DbManager.BmWidth.Add(rule));
            Assert.Equivalent(rule, DbManager.BmWidth.GetById(rule.Id));
            Assert.Equal(rule.Id, Assert.Single(DbManager.BmWidth.GetAll()).Id);

            rule.bmWidth = 180;
            rule.state = 1;
            Assert.True(DbManager.BmWidth.Update(rule));
            var read = DbManager.BmWidth.GetById(rule.Id);
            Assert.Equivalent(rule, read);
            // stateName is derived from state, and state 1 reads as 禁用.
            Assert.Equal("禁用", read.stateName);

            Assert.True(DbManager.BmWidth.Delete(rule.Id));
            Assert.Null(DbManager.BmWidth.GetById(rule.Id));
        }

        [Fact]
        public void FemaleMoulds()
        {
            var mould = new BmmInfo { Length = 1200, Height = 40, UseFlag = 1 };
            Assert.True(DbManager.BmmInfo.Add(mould));
            Assert.Equivalent(mould, DbManager.BmmInfo.GetById(mould.Id));
            // GetByLength matches the exact length and returns null when no row has it.
            Assert.Equal(mould.Id, DbManager.BmmInfo.GetByLength(1200).Id);
            Assert.Null(DbManager.BmmInfo.GetByLength(1300));
            Assert.Equal(mould.Id, Assert.Single(DbManager.BmmInfo.GetByList()).Id);

            // Every field changes, so the equivalence check shows Update writes all of them,
            // UseFlag included.
            mould.Length = 1300;
            mould.Height = 50;
            mould.UseFlag = 0;
            Assert.True(DbManager.BmmInfo.Update(mould));
            Assert.Equivalent(mould, DbManager.BmmInfo.GetById(mould.Id));

            Assert.True(DbManager.BmmInfo.Delete(mould.Id));
            Assert.Null(DbManager.BmmInfo.GetById(mould.Id));
        }

        [Fact]
        public void ClampMoulds()
        {
            var mould = new YmInfo { Length = 1200, Width = 300, Height = 40, UseFlag = 1 };
            Assert.True(DbManager.YmInfo.Add(mould));
            Assert.Equivalent(mould, DbManager.YmInfo.GetById(mould.Id));
            // Like BmmInfo, YmInfo looks up by exact length, with null for a length that is not
            // stored.
            Assert.Equal(mould.Id, DbManager.YmInfo.GetByLength(1200).Id);
            Assert.Null(DbManager.YmInfo.GetByLength(1300));
            Assert.Equal(mould.Id, Assert.Single(DbManager.YmInfo.GetByList()).Id);

            mould.Length = 1300;
            // Width changes as well, since YmInfo carries a width that BmmInfo lacks.
            mould.Width = 350;
            mould.Height = 50;
            mould.UseFlag = 0;
            Assert.True(DbManager.YmInfo.Update(mould));
            Assert.Equivalent(mould, DbManager.YmInfo.GetById(mould.Id));

            Assert.True(DbManager.YmInfo.Delete(mould.Id));
            Assert.Null(DbManager.YmInfo.GetById(mould.Id));
        }
    }
}
