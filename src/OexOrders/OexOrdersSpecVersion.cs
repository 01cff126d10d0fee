namespace RenraDex.OexOrders
{
    using System;
    using EAICOM;
    using NLog;

	/// <summary>
	/// Bereitstellung einer Version der Export-Spezifikation als Nur-Informations-Objekt.
	/// </summary>
	public interface OexOrdersSpecVersion
	{
		/// <summary>
		/// Vergleichs-Identifikation.
		/// </summary>
		SpecVersionID ID { get; }

		/// <summary>
		/// DIN-Build-Version.
		/// </summary>
		uint Build { get; }

		/// <summary>
		/// DIN-Major-Version.
		/// </summary>
		uint Major { get; }

		/// <summary>
		/// DIN-Minor-Version.
		/// </summary>
		uint Minor { get; }

		/// <summary>
		/// String-Darstellung der Versionsangabe.
		/// </summary>
		/// <returns>String.</returns>
		string ToString();
	}
}
