/*
 * Holds one warning about an order line, the line's ID plus a message, and renders it as HTML
 * text.
 */
namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// 判断商品是否可卖消息类
    /// </summary>
    public class OrderLineWarn
    {
        /// <summary>
        /// 行项目ID
        /// </summary>
        public int OrderLine=0;

        /// <summary>
        /// 提示字符串
        /// </summary>
        public string WarnMessage="";

        public OrderLineWarn() { }
        public OrderLineWarn(int orderLine, string warnMessage)
        {
            this.OrderLine = orderLine;
            this.WarnMessage = warnMessage;
        }

        /// <summary>
        /// 重写toString方法 拼接成行项目号:提示消息<br/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "OrderLine" + this.OrderLine.ToString() + ":" + WarnMessage + "<br/>";
        }
    }
}
