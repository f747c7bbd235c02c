/*
 * Create, read, update and delete for the bmminfo table of BmmInfo rows (length, height, use
 * flag). Each method builds one SQL statement and runs it through SqlHelperFactory.Create.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.Welrivex.Db
{
    public class BmmInfoRepo
    {
        public List<BmmInfo> GetByList()
        {
            // Every row, with no filter or ordering.
            string sql = "select * from bmminfo";
            return SqlHelperFactory.Create().GetList<BmmInfo>(sql).ToList();
        }
        /// <summary>
        /// 根据Id查询订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BmmInfo GetById(long id)
        {
            string sql = string.Format(@"select *  from bmminfo where id = {0}",
                                        id);

            // Returns the first matching row, or null when none matches.
            return SqlHelperFactory.Create().GetList<BmmInfo>(sql).FirstOrDefault();
        }

        public BmmInfo GetByLength(int length)
        {
            // Matches on exact length; if several rows share a length, the first one returned
            // wins, and with no order clause that row is not fixed.
            string sql = string.Format(@"select *  from bmminfo where length = {0}",
                                        length);

            return SqlHelperFactory.Create().GetList<BmmInfo>(sql).FirstOrDefault();
        }

        public bool Update(BmmInfo l)
        {
            string sql = string.Format(
            @"update bmminfo set length = {0},height ={1},useFlag = {2} where id = {3}",
            l.Length,l.Height,l.UseFlag,l.Id);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool Add(BmmInfo l)
        {
            // The new id is written back onto l before the insert.
            l.Id = Yitter.IdGenerator.YitIdHelper.NextId();
            string sql = string.Format(
            @"insert into bmminfo(id,length,height,useFlag) values 
                    ({0},{1},{2},{3})",
            l.Id,l.Length,l.Height,l.UseFlag);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool Delete(long id)
        {
            string sql = string.Format(
            @"delete from bmminfo where id = {0}",id);

            // True only if a row with that id existed.
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }
    }
}
