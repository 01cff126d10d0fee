namespace RenraDex.OexOrders.ProjectData
{
	/// <summary>
	/// Konsistenzstatus.
	/// </summary>
	enum IntegrityState
	{
		/// <summary>
		/// Container leer.
		/// </summary>
		Empty,

		/// <summary>
		/// Container unvollständig.
		/// </summary>
		Incomplete,

		/// <summary>
		/// Container vollständig.
		/// </summary>
		Complete
	}
}
