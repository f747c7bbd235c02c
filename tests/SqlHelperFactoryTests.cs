/*
 * Shows that SysParam.SysRunModel picks the database for each repository call as it is made. A row
 * added under Prod is not visible under Dev, while Test and Dev read the same database.
 */
using Com.Common;
using Xunit;

namespace Com.Welrivex.Db.Tests
{
    public class SqlHelperFactoryTests : DbTest
    {
        [Fact]
        public void RunModelPicksTheDatabase()
        {
            SysParam.SysRunModel = EmSysRunModel.Prod;
            var prod = new Batch { ProductLength = 7 };
            Assert.True(DbManager.Batch.Add(prod));
            Assert.Equal(7, DbManager.Batch.GetById(prod.Id).ProductLength);

            SysParam.SysRunModel = EmSysRunModel.Test;
            var test = new Batch();
            Assert.True(DbManager.Batch.Add(test));

            SysParam.SysRunModel = EmSysRunModel.Dev;
            Assert.Null(DbManager.Batch.GetById(prod.Id));
            Assert.NotNull(DbManager.Batch.GetById(test.Id));

            SysParam.SysRunModel = EmSysRunModel.Prod;
            Assert.Null(DbManager.Batch.GetById(test.Id));
            // The run mode must be Prod again to reach the row added there and delete it.
            Assert.True(DbManager.Batch.DeleteById(prod.Id));
        }
    }
}
