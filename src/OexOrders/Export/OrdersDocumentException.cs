using System;

namespace RenraDex.OexOrders.Export
{
    /// <summary>
    /// Thrown when the OEX orders document can't be built from the basket data.
    /// </summary>
    internal class OrdersDocumentException : Exception
    {
        public OrdersDocumentException()
        {
        }

        public OrdersDocumentException(string p_msg)
            : base(p_msg)
        {
        }

        public OrdersDocumentException(string p_msg, Exception p_inner)
            : base(p_msg, p_inner)
        {
        }
    }
}
