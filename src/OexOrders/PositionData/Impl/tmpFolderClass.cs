using System;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Pricing;
using RenraDex.OexOrders.Pricing.Impl;

namespace RenraDex.OexOrders.PositionData.Impl
{
    /// <summary>
    /// temporary container for a folder
    /// </summary>
    internal class tmpFolderClass : tmpPositionClass,
                                    tmpFolder_,
                                    tmpFolder
    {
        /// <summary>
        /// field for <see cref="tmpFolder_.TotalNetPrice_"/>
        /// </summary>
        private tmpPriceComponent_ m_tnetprice;
        /// <summary>
        /// field for <see cref="tmpFolder_.PriceIsVisible_"/> 
        /// and <see cref="tmpFolder.PriceIsVisible"/>
        /// </summary>
        private bool m_tnpvisible;
        /// <summary>
        /// field for <see cref="tmpFolder_.Name_"/> 
        /// and <see cref="tmpFolder.Name"/>
        /// </summary>
        private string m_name;
        /// <summary>
        /// initializing constructor for a new but empty instance
        /// </summary>
        /// <param name="p_poslist">an <see cref="tmpPositionListClass">ordering container</see></param>
        /// <param name="p_posno">a position number</param>
        /// <param name="p_foldername">a folder name</param>
        private tmpFolderClass(tmpPositionListClass p_poslist, string p_posno, string p_foldername)
            : base(p_poslist, p_posno)
        {
            iInitThis(p_foldername);
        }
        /// <summary>
        /// initializing constructor for a copy
        /// </summary>
        /// <remarks>
        /// <para>
        /// Any object references in <em>p_folder</em> will be re-assembled to equalisable
        /// copies within the new instance; with that exception all
        /// data will be simply assigned.
        /// </para>
        /// <para>Since the source pricing instances have been placed in the new instance as copies,
        /// the new instance will in fact relate to the 
        /// <see cref="tmpPositionListClass">source container</see>;
        /// the reference of the copies will be obtained from the source positions.</para>
        /// </remarks>
        /// <param name="p_poslist">an <see cref="tmpPositionListClass">ordering container</see></param>
        /// <param name="p_folder">the source folder position</param>
        /// <exception cref="System.ArgumentNullException">if <em>p_poslist</em> or <em>p_folder</em> is null</exception>
        private tmpFolderClass(tmpPositionListClass p_poslist, tmpFolder p_folder)
            : base(p_poslist, p_folder.PositionInterface)
        {
            // The name, a copy of the total net price and its visibility are taken from the source.
            iInitThis(p_folder.Name);
            m_tnetprice = tmpPriceComponentClass.CreateNewInstance(p_folder.TotalNetPrice);
            m_tnpvisible = p_folder.PriceIsVisible;
        }
        /// <summary>
        /// internal helper to implement the various initializing constructors
        /// </summary>
        /// <param name="p_foldername">a folder name</param>
        private void iInitThis(string p_foldername)
        {
            // The name is set first through the same helper as the Name_ setter, so a null name
            // becomes the empty string in every construction path.
            iSetFolderName(p_foldername);
            // Each folder owns its own price component; it is never shared with a source folder.
            m_tnetprice = tmpPriceComponentClass.CreateNewInstance();
            m_tnpvisible = false;
        }
        /// <summary>
        /// factory method for a new instance
        /// </summary>
        /// <param name="p_poslist">an <see cref="tmpPositionListClass">ordering container</see></param>
        /// <param name="p_posno">a position number</param>
        /// <param name="p_foldername">a folder name</param>
        /// <returns>a folder instance</returns>
        /// <exception cref="System.ArgumentNullException"> if
        /// <em>p_poslist</em> or <em>p_posno</em> is null</exception>
        public static tmpFolder_ CreateNewInstance(tmpPositionListClass p_poslist, string p_posno, string p_foldername)
        {
            return new tmpFolderClass(p_poslist, p_posno, p_foldername);
        }
        /// <summary>
        /// factory method for a copy of another instance
        /// </summary>
        /// <param name="p_poslist">an <see cref="tmpPositionListClass">ordering container</see></param>
        /// <param name="p_folder">the source folder position</param>
        /// <returns>a folder instance</returns>
        /// <exception cref="System.ArgumentNullException">if <em>p_poslist</em> or <em>p_folder</em> is null</exception>
        public static tmpFolder_ CreateNewInstance(tmpPositionListClass p_poslist, tmpFolder p_folder)
        {
            return new tmpFolderClass(p_poslist, p_folder);
        }
        #region tmpPosition_
        public override tmpPositionType Type
        {
            // Fixes the position type for every folder, including the list's root position.
            get { return tmpPositionType.Folder; }
        }
        #endregion
        public override string ToString()
        {
            // Shows the folder name after the number, e.g. "Position 2 Kitchen", unlike the base
            // class which shows only the number.
            return "Position " + PositionNumber + " " + m_name;
        }
        #region interface implementation (tmpFolder_)
        public tmpPosition_ PositionInterface_
        {
            get { return this; }
        }
        public tmpPriceComponent_ TotalNetPrice_
        {
            get { return m_tnetprice; }
        }
        public bool PriceIsVisible_
        {
            set { m_tnpvisible = value; }
        }
        public string Name_
        {
            set { iSetFolderName(value); }
        }
        #endregion
        #region interface implementation (tmpFolder)
        public tmpPosition PositionInterface
        {
            get { return this; }
        }
        public tmpPriceComponent TotalNetPrice
        {
            get { return m_tnetprice; }
        }
        public bool PriceIsVisible
        {
            get { return m_tnpvisible; }
        }
        public string Name
        {
            get { return m_name; }
        }
        #endregion
        #region internal helpers
        /// <summary>
        /// internal helper for the <see cref="tmpFolder_.Name_"/> setter
        /// </summary>
        /// <param name="p_value">a new folder name</param>
        private void iSetFolderName(string p_value)
        {
            // Null becomes the empty string, so Name never returns null.
            m_name = (p_value != null) ? p_value : string.Empty;
        }
        #endregion
    }

}
