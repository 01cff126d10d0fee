using System.Linq;

namespace RenraDex.BasketTypes
{
	/// <summary>
	/// This file contains Constant declarations from bskcalc.idl
	/// Those constants are global definitions which are needed to call certain methods defined
	/// within bskcalc.dll
	/// </summary>
	enum CalcItemFlags
	{
		cifInOrderList = 1,
		cifInOrderListUndef = 2,
		cifPredefined = 0x100,
		cifPredefinedUndef = 0x200,
		/// <summary>
		/// cifBaseMask (0xdc) covers bits 0x80, 0x40, 0x10, 0x08 and 0x04. Masking a flag value
		/// with it and comparing the result to the cifBase values gives the base; a result of 0
		/// means cifBaseSalesPrice.
		/// </summary>
		cifBaseMask = 0xdc,
		/// <summary>
		/// 0x20 lies outside cifBaseMask, so masking removes the undefined marker and it has to be
		/// tested on its own.
		/// </summary>
		cifBaseUndef = 0x20,
		cifBaseIncremental = 0x10,
		cifBaseSalesPrice = 0,
		cifBaseArticleTotal = 0x4,
		cifBaseGrossPurchasePrice = 0x8
	}
}
