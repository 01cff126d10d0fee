namespace RenraDex.OexOrders
{
    using System;
    using EAICOM;

	/// <summary>
	/// Textausgabe bereitstellen für einen diagnostischen Fall.
	/// </summary>
	public interface ExceptionInformation
	{
		/// <summary>
		/// Textuelle Ausgabe.
		/// </summary>
		string ExMessage { get; }

		/// <summary>
		/// Textausgabe für ein Log.
		/// </summary>
		/// <returns>String.</returns>
		string GetLoggableExceptionMessage();
	}
}
