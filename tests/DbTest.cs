using Com.Common;
using Com.Welrivex.Db;
using Xunit;

// The tests share the two databases, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.Welrivex.Db.Tests
{
    /// <summary>
    /// Base of the tests: runs in Dev with every table of the Dev database emptied.
    /// </summary>
    public abstract class DbTest
    {
        protected DbTest()
        {
            SysParam.SysRunModel = EmSysRunModel.Dev;
            Sql("delete from batch; delete from bbmop; delete from tbmop; delete from bmwidthrule; delete from bmminfo;"
                + " delete from yminfo; delete from his_batch; delete from his_bbmop; delete from his_tbmop;");
        }

        protected static int Sql(string sql)
        {
            return SqlHelperFactory.Create().ExecuteNonQuery(sql);
        }

        protected static int Count(string table)
        {
            return SqlHelperFactory.Create().ExecuteScalar<int>("select count(*) from " + table);
        }
    }
}
