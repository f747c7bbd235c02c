// Stand-in for SysParam and EmSysRunModel of the maker's common library, which no registry serves.
namespace Com.Common
{
    /// <summary>
    /// 运行模式
    /// </summary>
    public enum EmSysRunModel
    {
        Dev,
        Test,
        Prod
    }

    /// <summary>
    /// 系统参数
    /// </summary>
    public static class SysParam
    {
        /// <summary>
        /// The run mode; SqlHelperFactory picks the database by it. Dev until set.
        /// </summary>
        public static EmSysRunModel SysRunModel { get; set; }
    }
}
