namespace RenraDex.OexOrders
{
    /// <summary>
    /// Creates the instances of the public interfaces of this component.
    /// </summary>
    internal static class Factory
    {
        public static OexOrdersSpecVersion CreateNew_OexOrdersSpecVersion(SpecVersionID p_specversid)
        {
            return new OexOrdersSpecVersionClass(p_specversid);
        }
    }
}
