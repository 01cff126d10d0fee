/*
 * Writable side of a position list: it exposes the root position and basket and view item-id
 * tables. It offers a factory for each position type (article, folder, dummy, text).
 */
namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// TempOrder-Artikelliste.
	/// </summary>
	interface tmpPositionList_ : tmpPositionList
	{
		tmpPosition_ RootPosition_ { get; }

		/// <summary>
		/// Warenkorb-ItemIDs-Table.
		/// </summary>
		/// <returns>Table.</returns>
		string[] GetBasketItemIdTable();

		/// <summary>
		/// View-ItemIDs-Table.
		/// </summary>
		/// <returns>Table.</returns>
		string[] GetViewItemIdTable();
		
		/// <summary>
		/// Each factory has two forms: position number plus a type-specific string, or an existing
		/// read-only instance as the source.
		/// </summary>
		tmpArticle_ CreateNewArticle	(string p_posno, string p_baseartno);
		tmpArticle_ CreateNewArticle	(tmpArticle p_article);

		tmpFolder_ CreateNewFolder		(string p_posno, string p_foldername);
		tmpFolder_ CreateNewFolder		(tmpFolder p_folder);
		
		tmpDummy_ CreateNewDummy		(string p_posno, string p_label);
		tmpDummy_ CreateNewDummy		(tmpDummy p_dummy);

		tmpTextPos_ CreateNewTextPos	(string p_posno, string p_text);
		tmpTextPos_ CreateNewTextPos	(tmpTextPos p_textpos);
	}
}
