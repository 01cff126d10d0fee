namespace RenraDex.OexOrders.Config
{
	using System;
	using Microsoft.Win32;

	/// <summary>
	/// Objekt zur Beschreibung eines einzelnen Registry-Eintrags.
	/// </summary>
	interface RegistryEntry
	{
		/// <summary>
		/// Der relative Pfad zum Eintrag.
		/// </summary>
		string SubPath { get; }

		/// <summary>
		/// Der aktuelle Schlüsselname.
		/// </summary>
		string KeyName { get; }

		/// <summary>
		/// Der abgelegte Wert.
		/// </summary>
		object Value { get; }

		/// <summary>
		/// Der Vorbelegungswert des Schlüssels.
		/// </summary>
		object DefaultValue { get; }

		/// <summary>
		/// .NET-Framework-Abstraktionstyp zum Registry-Eintrag.
		/// </summary>
		RegistryValueKind Type_Registry { get; }

		/// <summary>
		/// Nativer .NET-Typ.
		/// </summary>
		Type Type_DotNET { get; }
	}
}
