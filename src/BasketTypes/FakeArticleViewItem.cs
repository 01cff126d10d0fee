/*
 * Provides an ArticleViewItem4 whose identifying and descriptive data are not fetched from
 * anywhere but assigned by the caller through public fields. Each data property simply returns its
 * backing field, so the values can be set in any order and changed at any time after construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using EAICOM;

namespace RenraDex.BasketTypes
{
	internal class FakeArticleViewItem : ArticleViewItem4
	{
		/// <summary>
		/// No constructor assigns these fields, so any the caller leaves unset read back as null,
		/// false or 0.0 through the matching properties.
		/// </summary>
		public string m_BaseArticleNumber;
		/// <summary>
		/// FinalArticleNumber is not built from BaseArticleNumber and VariantCode. All three are
		/// stored and returned separately.
		/// </summary>
		public string m_FinalArticleNumber;
		public string m_VariantCode;
		/// <summary>
		/// A plain field that defaults to false; AlternativePosition reports it without consulting
		/// any calculation.
		/// </summary>
		public bool m_AlternativePosition;
		/// <summary>
		/// Inconsistency and InconsistencyReason are independent fields, and setting one neither
		/// sets nor clears the other.
		/// </summary>
		public bool m_Inconsistency;
		public string m_InconsistencyReason;
		/// <summary>
		/// Quantity is a double, so fractional amounts such as 2.5 are kept as assigned, and
		/// nothing checks their sign or range.
		/// </summary>
		public double m_Quantity;
		/// <summary>
		/// Identifier and display name are separate fields with no link between them.
		/// ManufacturerId and ManufacturerName each return only their own field.
		/// </summary>
		public string m_ManufacturerId;
		public string m_ManufacturerName;
		public string m_SeriesId;
		public string m_SeriesName;
		/// <summary>
		/// ShortDescription and LongDescription are independent strings, and neither is filled from
		/// the other when one is empty.
		/// </summary>
		public string m_ShortDescription;
		public string m_LongDescription;

		public object SalesPrice
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public object PDSalesPrice
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public object PurchasePrice
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public object PDPurchasePrice
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public string ArticleImage
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public string CatalogImage
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public string GeneratedImage
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public string FeatureText
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public OFMLUpdateState UpdateState
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public OFMLUpdateState KnownUpdateState
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public string ObjectName
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public object GrossPurchasePrice
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public bool ExplicitGrossPurchasePrice
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public string GetAddStateCode(string pType)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public object GetAddStateCodes()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public object GetAllArticleFeatures()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public object GetArticleFeatureDescriptions()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public object GetArticleFeatureTexts()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public object GetArticleFeatures()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public string GetArticleNumber(ArtNrType pType)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public ArticleCalculation GetCalculation(bool pCopy)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void GetCatalogInfo(out string pCatId, out string pCatVersion, out string pBaseArtNr, out string pVarCode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public string GetDescription(DescrType pType)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public string GetMD5Digest(ItemDigestCache pDigestCache, int pFlags)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public PropEditModel GetPropertyEditor(PropNameMode pMode)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public object GetRelativePriceComponent(int pIdx)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public object GetRelativePriceComponents()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void MigrateToCurrentPD()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public int NumRelativePriceComponents
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public void ResetGrossPurchasePrice()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetGrossPurchasePrice(object pGrossPP)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void UpdateToCurrentPD()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// The properties from here on are read-only views of the public fields above. Values are
		/// written through the fields, not through these properties.
		/// </summary>
		public string BaseArticleNumber
		{
			get
			{
				return this.m_BaseArticleNumber;
			}
		}

		public string FinalArticleNumber
		{
			get
			{
				return this.m_FinalArticleNumber;
			}
		}

		public string VariantCode
		{
			get
			{
				return this.m_VariantCode;
			}
		}

		public bool AlternativePosition
		{
			get
			{
				return this.m_AlternativePosition;
			}
		}

		public bool Inconsistency
		{
			get
			{
				return this.m_Inconsistency;
			}
		}

		/// <summary>
		/// Returns null when the reason was never set, even if Inconsistency is true.
		/// </summary>
		public string InconsistencyReason
		{
			get
			{
				return this.m_InconsistencyReason;
			}
		}

		public double Quantity
		{
			get
			{
				return this.m_Quantity;
			}
		}

		public string ManufacturerId
		{
			get
			{
				return this.m_ManufacturerId;
			}
		}

		public string ManufacturerName
		{
			get
			{
				return this.m_ManufacturerName;
			}
		}

		public string SeriesId
		{
			get
			{
				return this.m_SeriesId;
			}
		}

		public string SeriesName
		{
			get
			{
				return this.m_SeriesName;
			}
		}

		public string ShortDescription
		{
			get
			{
				return this.m_ShortDescription;
			}
		}

		public string LongDescription
		{
			get
			{
				return this.m_LongDescription;
			}
		}
	}
}
