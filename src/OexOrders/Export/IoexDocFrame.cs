namespace RenraDex.OexOrders.Export
{
	using System.Xml;

	/// <summary>
	/// Interface für XML-Export.
	/// </summary>
	interface IoexDocFrame
	{
		/// <summary>
		/// Liefert eine XML-Repräsentation der Instanz.
		/// </summary>
		/// <returns></returns>
		XmlElement GetXmlRepresentation();
	}
}
