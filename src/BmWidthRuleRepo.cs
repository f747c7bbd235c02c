/*
 * Keeps the bmwidthrule table, whose rows hold minWidth, maxWidth, bmWidth and a state that the
 * entity reads as 0 in use and 1 disabled. Each method builds one SQL statement with string.Format
 * and runs it through SqlHelperFactory.Create.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.Welrivex.Db
{
    public class BmWidthRuleRepo
    {
        /// <summary>
        /// 根据ID获取
        /// </summary>
        public BmWidthRule GetById(long id)
        {
            string sql = string.Format(
                @"SELECT id, minWidth, maxWidth, bmWidth, state FROM bmwidthrule WHERE id = {0}", id);
                // A null list yields null; otherwise the first row, or null if no row has the id.
                var tmp = SqlHelperFactory.Create().GetList<BmWidthRule>(sql);
                if (tmp == null)
                {
                    return null;
                }
            return tmp.FirstOrDefault();
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        public List<BmWidthRule> GetAll()
        {
            // Returns every rule, disabled ones included, in database order.
            string sql = @"SELECT id, minWidth, maxWidth, bmWidth, state FROM bmwidthrule";
            return SqlHelperFactory.Create().GetList<BmWidthRule>(sql).ToList();
        }
        
        /// <summary>
        /// 添加
        /// </summary>
        public bool Add(BmWidthRule l)
        {
            // The generated id is stored on l before the insert, so the caller keeps it.
            l.Id = Yitter.IdGenerator.YitIdHelper.NextId();
            string sql = string.Format(
            @"INSERT INTO bmwidthrule (id, minWidth, maxWidth, bmWidth, state)
            VALUES ({0}, {1},{2},{3}, {4})",
            l.Id,l.minWidth,l.maxWidth,l.bmWidth,
            l.state);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delete(long id)
        {
            string sql = string.Format(
            @"DELETE FROM bmwidthrule WHERE id = {0}", id);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(BmWidthRule l)
        {
            // Matches on l.Id and overwrites all four data columns; returns false when no row has
            // that id.
            string sql = string.Format(
            @"
            UPDATE bmwidthrule 
            SET minWidth = {0},
                maxWidth = {1},
                bmWidth = {2},
                state = {3}
            WHERE id = {4}",
            l.minWidth,l.maxWidth,l.bmWidth,l.state,l.Id);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }
    }
}
