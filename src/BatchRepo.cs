/*
 * Stores and reads batch rows in the batch table, building SQL with string.Format and running it
 * through a helper from SqlHelperFactory. Text columns written by Update and Add first pass
 * through EscapeSql, which doubles single quotes so the value fits inside a quoted SQL literal;
 * numeric columns are formatted directly. UpdateBegin and UpdateEnd move a batch to state 1 or 2
 * and stamp the matching time column. The delete methods remove batches together with their bbmop
 * and tbmop rows in one transaction.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Com.Welrivex.Db
{
    public class BatchRepo
    {
        /// <summary>
        /// 获取当前批次，一次只有一条 准备状态（未完成的）
        /// </summary>
        /// <returns></returns>
        public Batch GetByCur()
        {
            // Takes the first row of GetByList; that query has no order clause, so the database
            // decides which row comes first, and an empty table gives null.
            return GetByList().FirstOrDefault();
        }

        /// <summary>
        /// 查询未完成的批次
        /// </summary>
        /// <returns></returns>
        public List<Batch> GetByList()
        {
            // Reads every batch row, with no state filter and no ordering.
            string sql = "select * from batch";
            return SqlHelperFactory.Create().GetList<Batch>(sql).ToList();
        }

        /// <summary>
        /// 根据状态查询批次
        /// </summary>
        /// <returns></returns>
        public List<Batch> GetListByState(int state)
        {
            string sql = string.Format(@"select * from batch where state = {0}",
                                        state);

            return SqlHelperFactory.Create().GetList<Batch>(sql).ToList();
        }
        /// <summary>
        /// 根据Id查询订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Batch GetById(long id)
        {
            // Returns the first matching row, or null when the id is absent.
            string sql = string.Format(@"select *  from batch where id = {0}",
                                        id);

            return SqlHelperFactory.Create().GetList<Batch>(sql).FirstOrDefault();
        }

        public bool UpdateBegin(long id)
        {
            // The time is stored as DateTime.Now.ToString(), so its text format follows the
            // current culture.
            string timeStr = DateTime.Now.ToString();

            // 1 is the in-progress value of Batch.State.
            int state = 1;
            string sql = string.Format(@"update batch set state = {0},beginTime = '{1}' where id = {2} ",
                                state,timeStr, id);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool UpdateEnd(long id)
        {
            string timeStr = DateTime.Now.ToString();

            // 2 is the finished value of Batch.State.
            int state = 2;
            string sql = string.Format(@"update batch set state = {0},endTime = '{1}' where id = {2} ",
                                state,timeStr, id);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool Update(Batch l)
        {
            // Overwrites the size, count, flag, content and state columns of the row with l.Id;
            // createTime, beginTime and endTime are left unchanged.
            string sql = string.Format(
            @"update batch set productLength = {0},productWidth = {1},
                productHeight = {2},productCount = {3},maleFlag = {4},
                content = '{5}',state = {6}
                where id = {7} ",
            l.ProductLength,l.ProductWidth,
            l.ProductHeight,l.ProductCount,l.MaleFlag,
            EscapeSql(l.Content),l.State,l.Id);

            
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool Add(Batch l)
        {
            // The new id is written back onto l, so the caller holds it after the insert.
            l.Id = Yitter.IdGenerator.YitIdHelper.NextId();
            
            // A null Content comes out of EscapeSql as null, which string.Format renders as empty
            // text, so the row gets '' rather than NULL.
            string sql = string.Format(
            @"insert into batch(id,productLength,productWidth,productHeight,productCount,maleFlag,
                    content,state,createTime) values 
                    ({0},{1},{2},{3},{4},{5},
                    '{6}',{7},'{8}')",
            l.Id, l.ProductLength,l.ProductWidth,
            l.ProductHeight,l.ProductCount,l.MaleFlag,
            EscapeSql(l.Content),l.State,EscapeSql(l.CreateTime));

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool Delete()
        {
            // One transaction empties batch, bbmop and tbmop together.
            List<string> sqlArray = new List<string>();
            sqlArray.Add("delete from batch;");
            sqlArray.Add("delete from bbmop;");
            sqlArray.Add("delete from tbmop;");
            
            return SqlHelperFactory.Create().ExecuteTransaction(sqlArray);
        }

        public bool DeleteById(long id)
        {
            List<string> sqlArray = new List<string>();
            // The op rows of the batch are found by their batchId column and removed in the same
            // transaction.
            sqlArray.Add(string.Format("delete from batch where id = {0};",id));
            sqlArray.Add(string.Format("delete from bbmop where batchId = {0};",id));
            sqlArray.Add(string.Format("delete from tbmop where batchId = {0};",id));
            
            return SqlHelperFactory.Create().ExecuteTransaction(sqlArray);
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so a'b becomes a''b; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
