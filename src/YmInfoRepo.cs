/*
 * Create, read, update and delete for the yminfo table of YmInfo rows (length, width, height, use
 * flag), matching BmmInfoRepo plus the width column. Each method runs one SQL statement, built
 * with string.Format, through SqlHelperFactory.Create.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.Welrivex.Db
{
    public class YmInfoRepo
    {
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public List<YmInfo> GetByList()
        {
            // Every row, with no filter or ordering.
            string sql = "select * from yminfo";
            return SqlHelperFactory.Create().GetList<YmInfo>(sql).ToList();
        }
        /// <summary>
        /// 根据Id查询订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public YmInfo GetById(long id)
        {
            string sql = string.Format(@"select *  from yminfo where id = {0}",
                                        id);

            // Returns the first matching row, or null when the id is absent.
            return SqlHelperFactory.Create().GetList<YmInfo>(sql).FirstOrDefault();
        }

        public YmInfo GetByLength(int length)
        {
            // Matches on exact length; when several rows share a length, the first one returned
            // wins, and with no order clause that row is not fixed.
            string sql = string.Format(@"select *  from yminfo where length = {0}",
                                        length);

            return SqlHelperFactory.Create().GetList<YmInfo>(sql).FirstOrDefault();
        }

        public bool Update(YmInfo l)
        {
            // Overwrites all four data columns of the row with l.Id; returns false when no such
            // row exists.
            string sql = string.Format(
            @"update yminfo set length = {0},width = {1},height ={2},useFlag = {3} where id = {4}",
            l.Length,l.Width,l.Height,l.UseFlag,l.Id);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool Add(YmInfo l)
        {
            // The new id is written back onto l before the insert.
            l.Id = Yitter.IdGenerator.YitIdHelper.NextId();
            string sql = string.Format(
            @"insert into yminfo(id,length,width,height,useFlag) values 
                    ({0},{1},{2},{3},{4})",
            l.Id,l.Length,l.Width,l.Height,l.UseFlag);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool Delete(long id)
        {
            string sql = string.Format(
            @"delete from yminfo where id = {0}",id);

            // True only if a row with that id existed.
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

    }
}
