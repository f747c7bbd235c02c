using Com.Common;

namespace Com.Welrivex.Db
{
    public class SqlHelperFactory
    {
        public static SqlMdHelper Create()
        {
            // Picks the database helper by run mode: Dev and Test both get the "Dev"
            // configuration, and any other mode gets "Prod".
            if (SysParam.SysRunModel == EmSysRunModel.Dev)
            {
                return SqlMdHelper.Create("Dev");
            }
            else if (SysParam.SysRunModel == EmSysRunModel.Test)
            {
                return SqlMdHelper.Create("Dev");
            }
            return SqlMdHelper.Create("Prod");
        }
    }
}
