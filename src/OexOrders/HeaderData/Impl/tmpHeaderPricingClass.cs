using System;
using System.Collections.Generic;
using RenraDex.OexOrders.Pricing;
using RenraDex.OexOrders.Pricing.Impl;

namespace RenraDex.OexOrders.HeaderData.Impl
{
    /// <summary>
    /// container for order header package related pricing data summaries
    /// </summary>
    internal class tmpHeaderPricingClass : tmpHeaderPricing_,
                                           tmpHeaderPricing
    {
        #region private field declarations
        private readonly tmpPriceComponent_ m_purch_gross;
        private readonly tmpPriceComponent_ m_purch_discount;
        private readonly tmpPriceComponent_ m_purch_net;
        private readonly tmpPriceComponent_ m_sales_gross;
        private readonly tmpPriceComponent_ m_sales_discount;
        private readonly tmpPriceComponent_ m_sales_net;
        private readonly List<tmpDiscountSubTotal_> m_hdr_subtotals;
        private readonly tmpPriceComponent_ m_hdr_netprice;
        #endregion
        /// <summary>
        /// Initializing constructor for a new but empty instance.
        /// </summary>
        private tmpHeaderPricingClass()
        {
            m_purch_gross = tmpPriceComponentClass.CreateNewInstance();
            m_purch_discount = tmpPriceComponentClass.CreateNewInstance();
            m_purch_net = tmpPriceComponentClass.CreateNewInstance();
            m_sales_gross = tmpPriceComponentClass.CreateNewInstance();
            m_sales_discount = tmpPriceComponentClass.CreateNewInstance();
            m_sales_net = tmpPriceComponentClass.CreateNewInstance();
            // The subtotal list starts empty; new subtotals come from CreateNewDiscountSubTotal
            // and must be added to this list by the caller.
            m_hdr_subtotals = new List<tmpDiscountSubTotal_>();
            m_hdr_netprice = tmpPriceComponentClass.CreateNewInstance();
        }
        /// <summary>
        /// Factory method for a new but empty instance.
        /// </summary>
        /// <returns>a pricing container instance</returns>
        public static tmpHeaderPricing_ CreateNewInstance()
        {
            return new tmpHeaderPricingClass();
        }
        /// <summary>
        /// Factory method for a new <see cref="tmpDiscountSubTotal_"/> instance.
        /// </summary>
        /// <returns>the new discount subtotal</returns>
        public tmpDiscountSubTotal_ CreateNewDiscountSubTotal()
        {
            // The new subtotal is not added to the header list; it only becomes visible after the
            // caller adds it.
            return tmpDiscountSubTotalClass.CreateNewInstance();
        }
        #region internal read-only properties
        public tmpPriceComponent_ PurchaseGrossPrice_
        {
            get { return m_purch_gross; }
        }
        public tmpPriceComponent_ PurchaseDiscount_
        {
            get { return m_purch_discount; }
        }
        public tmpPriceComponent_ PurchaseNetPrice_
        {
            get { return m_purch_net; }
        }
        public tmpPriceComponent_ SalesGrossPrice_
        {
            get { return m_sales_gross; }
        }
        public tmpPriceComponent_ SalesDiscount_
        {
            get { return m_sales_discount; }
        }
        public tmpPriceComponent_ SalesNetPrice_
        {
            get { return m_sales_net; }
        }
        public List<tmpDiscountSubTotal_> HeaderDiscountSubTotalList_
        {
            // Returns the live list, so callers change the header subtotals through it directly.
            get { return m_hdr_subtotals; }
        }
        public tmpPriceComponent_ HeaderTotalNetPrice_
        {
            get { return m_hdr_netprice; }
        }
        #endregion
        #region public read-only properties
        public tmpPriceComponent PurchaseGrossPrice
        {
            get { return m_purch_gross; }
        }
        public tmpPriceComponent PurchaseDiscount
        {
            get { return m_purch_discount; }
        }
        public tmpPriceComponent PurchaseNetPrice
        {
            get { return m_purch_net; }
        }
        public tmpPriceComponent SalesGrossPrice
        {
            get { return m_sales_gross; }
        }
        public tmpPriceComponent SalesDiscount
        {
            get { return m_sales_discount; }
        }
        public tmpPriceComponent SalesNetPrice
        {
            get { return m_sales_net; }
        }
        public tmpDiscountSubTotal[] HeaderDiscountSubTotalList
        {
            // Public readers get a snapshot array over the same subtotal objects, so changing the
            // array does not change the list.
            get { return iConvertToArray(m_hdr_subtotals); }
        }
        public tmpPriceComponent HeaderTotalNetPrice
        {
            get { return m_hdr_netprice; }
        }
        #endregion
        #region internal helpers
        /// <summary>
        /// internal helper for the <see cref="HeaderDiscountSubTotalList"/>
        /// public property getter
        /// </summary>
        /// <param name="p_inlist">an input list of <see cref="tmpDiscountSubTotal_"/>s</param>
        /// <returns>an array of <see cref="tmpDiscountSubTotal"/>s taken from the input list</returns>
        private tmpDiscountSubTotal[] iConvertToArray(List<tmpDiscountSubTotal_> p_inlist)
        {
            //
            // The following code implements a converter to make a list of different type 
            // visible as a read-only type.
            //
            Converter<tmpDiscountSubTotal_, tmpDiscountSubTotal>
             converter = new Converter<tmpDiscountSubTotal_, tmpDiscountSubTotal>(iConvertToReadOnlyType);
            return p_inlist.ConvertAll(converter).ToArray();
        }
        /// <summary>
        /// internal helper for the <see cref="iConvertToArray"/> method
        /// </summary>
        /// <param name="p_dicountsubtotal">a <see cref="tmpDiscountSubTotal_"/> instance</param>
        /// <returns>a <see cref="tmpDiscountSubTotal"/> instance (reference to input)</returns>
        private tmpDiscountSubTotal iConvertToReadOnlyType(tmpDiscountSubTotal_ p_dicountsubtotal)
        {
            return p_dicountsubtotal;
        }
        #endregion
    }
}
