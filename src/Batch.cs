using System;
using Com.Common;
using Newtonsoft.Json;

namespace Com.Welrivex.Db
{
    /// <summary>
    /// 批次/订单
    /// </summary>
    public class Batch : BaseEntity
    {
        /// <summary>
        /// 制品长度
        /// </summary>
        /// <value></value>
        public int ProductLength { get; set; }
        /// <summary>
        /// 制品宽度
        /// </summary>
        public int ProductWidth { get; set; }
        /// <summary>
        /// 制品高度
        /// </summary>
        public int ProductHeight { get; set; }
        /// <summary>
        /// 制品数量
        /// </summary>
        public int ProductCount { get; set; }
        /// <summary>
        /// 公模使用标识：0-不使用，1-使用
        /// </summary>
        public int MaleFlag { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 生产状态： 0-准备，1-进行中，2-已完成
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// Returns null when Content is null or empty, and also when the JSON cannot be parsed. A
        /// parse failure is logged, not thrown, so callers must check for null.
        /// </summary>
        public BatchContent GetContnet() {
            if(string.IsNullOrEmpty(Content)) {
                return null;
            }
            try{
                return JsonConvert.DeserializeObject<BatchContent>(Content);
            }
            catch(Exception e){
                LogHelper.Error("Batch.GetContnet 异常，"+e.Message);
            }
            return null;
        }

        /// <summary>
        /// Does not set Content; the caller assigns the returned string. A null content gives an
        /// empty string, which GetContnet reads back as null.
        /// </summary>
        public string SerializeContent(BatchContent content) {
            if(content == null) {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(content);
        }
    }
}
