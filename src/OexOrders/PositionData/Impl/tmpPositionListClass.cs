using System;
using System.Collections.Generic;
using RenraDex.OexOrders.Pricing;

namespace RenraDex.OexOrders.PositionData.Impl
{
    /// <summary>
    /// main container and temporary storage for the order position data
    /// </summary>
    /// <remarks>
    /// This container normally will be updated by an application in a sort of
    /// iterative fashion. Therefore, the whole process is set up around tmp*
    /// instances.
    /// (before an UHiXML.Document_ instance will be constructed).
    /// </remarks>
    internal class tmpPositionListClass : tmpPositionList_,
                                          tmpPositionList
    {
        #region root position related
        /// <summary>
        /// the position number of the single root element, the tmpFolders to contain the
        /// actual order positions
        /// </summary>
        private const string c_ROOTPOS_POSNUMBER = "0";
        /// <summary>
        /// just a auxiliary label for the root element
        /// </summary>
        private const string c_ROOTPOS_LABEL = "ROOT POSITION";
        #endregion
        #region private variables
        /// <summary>
        /// m_id see <see cref="Id"/>
        /// </summary>
        private readonly Guid m_id;
        /// <summary>
        /// the reference of the single root folder
        /// </summary>
        private readonly tmpPosition_ m_rootpos;
        #endregion
        #region interface implementation, project related methods
        /// <summary>
        /// a read-only member just for internal use (eg for equality checks)
        /// </summary>
        public Guid Id
        {
            get { return m_id; }
        }
        #endregion
        /// <summary>
        /// initializing constructor for a new but empty instance
        /// </summary>
        private tmpPositionListClass()
        {
            // A new Guid per list is what Equals compares, so two lists are never equal unless
            // they are the same instance.
            m_id = Guid.NewGuid();
            // The root folder is created with this list under position number "0"; it is never
            // added as anyone's child.
            tmpFolder_ rootpos_ = tmpFolderClass.CreateNewInstance(this,
                                                                   c_ROOTPOS_POSNUMBER,
                                                                   c_ROOTPOS_LABEL);
            // The folder's own position interface is stored so the root can be handled like any
            // other position.
            m_rootpos = rootpos_.PositionInterface_;
        }
        /// <summary>
        /// factory method for a new but empty instance
        /// </summary>
        /// <returns>an order position temporary container (empty)</returns>
        public static tmpPositionList_ CreateNewInstance()
        {
            return new tmpPositionListClass();
        }
        /// <summary>
        /// convenience method to check whether a given position is known to the current list at all
        /// </summary>
        /// <param name="p_pos">a tmpPosition instance</param>
        /// <returns>true if the position is referred to by any branch to the root, else false</returns>
        /// <exception cref="System.ArgumentNullException">if p_pos is null</exception>
        public bool IsKnownPosition(tmpPosition p_pos)
        {
            // The search starts at the root's children, so the root itself is never reported as
            // known.
            if (p_pos == null)
                throw new ArgumentNullException("p_pos");
            bool rb = false;
            // The loop stops at the first match; the recursion also skips a found branch's
            // children.
            foreach (tmpPosition pos in RootPosition_.Children)
            {
                iIsKnownPositionRecursion(pos, p_pos, ref rb);
                if (rb)
                    break;
            }
            return rb;
        }

        /// <summary>
        /// Compares only the Guid, so equality means the same list instance.
        /// </summary>
        public override bool Equals(object p_obj)
        {
            tmpPositionListClass poslist;
            bool rb = false;
            poslist = p_obj as tmpPositionListClass;
            if (poslist != null)
                rb = (poslist.Id == Id);
            return rb;
        }

        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }
        /// <summary>
        /// Retrieves an array of <em> d:BasketItemId</em> attribute values for the
        /// current list
        /// </summary>
        /// <returns>the list of ids as string array</returns>
        /// <remarks>
        /// <para>This method will iterate the <see cref="tmpPositionList_"/>
        /// depth-first which will collect all <em>d:BasketItemId</em> values set
        /// for each <see cref="tmpPosition_"/> instance within the list.</para>
        /// <para>The ordering application uses the <em>d:BasketItemId</em> values as unique ids to
        /// identify art-no related basket objects.</para>
        /// </remarks>
        public string[] GetBasketItemIdTable()
        {
            List<string> id_list = new List<string>();
            // Collection is depth-first in child order; null ids and duplicates are added as they
            // are, so the array length equals the number of positions below the root.
            iGetBasketItemIdTableRecursion(m_rootpos.Children_, id_list);
            return id_list.ToArray();
        }
        /// <summary>
        /// Retrieves an array of <em> d:ViewItemId</em> attribute values for the
        /// current list
        /// </summary>
        /// <returns>the list of ids as string array</returns>
        /// <remarks> 
        /// <para>This method will iterate the <see cref="tmpPositionList_"/>
        /// depth-first which will collect all <em>d:ViewItemId</em> values set
        /// for each <see cref="tmpPosition_"/> instance within the list.</para>
        /// <para>The ordering application uses the <em>d:ViewItemId</em> values as unique ids to
        /// identify art-no related ordering objects.</para>
        /// </remarks>
        public string[] GetViewItemIdTable()
        {
            List<string> id_list = new List<string>();
            // Same walk as GetBasketItemIdTable; null ViewItemIds appear as null entries.
            iGetViewItemIdTableRecursion(m_rootpos.Children_, id_list);
            return id_list.ToArray();
        }
        /// <summary>
        /// Creates a new article instance which refers to <em>this</em> instance
        /// </summary>
        /// <param name="p_posno">a position number</param>
        /// <param name="p_baseartno">an article number within the catalog</param>
        /// <returns>an instance of type tmpArticle referring to <em>this</em> instance</returns>
        /// <exception cref="System.ArgumentNullException">
        ///  if any arg is null</exception>
        /// <exception cref="System.ArgumentException">
        ///  if
        ///  <list type="bullet">
        ///     <item><em>p_posno</em> is an empty string</item>
        ///  </list>
        /// </exception>
        /// <remarks>
        /// Do not use <em>BaseArticleNumber</em> as a storage location to handle
        /// supplier article no or something like this. Use <see cref="tmpArtExtender_"/> instead.
        /// </remarks>
        public tmpArticle_ CreateNewArticle(string p_posno, string p_baseartno)
        {
            // Position number checks happen in the position base constructor; this method adds no
            // position to the tree, the caller must attach it with AddChildPosition.
            return tmpArticleClass.CreateNewInstance(this,
                                                     p_posno, p_baseartno);
        }
        /// <summary>
        /// Creates a new article instance which refers to <em>this</em> instance and 
        ///  takes over all applicable data items of an external article instance.
        /// </summary>
        /// <param name="p_article">a tmpArticle instance conforming to the tmpPosition interface</param>
        /// <returns>a clone of the input instance referring to <em>this</em> instance</returns>
        /// <exception cref="System.ArgumentNullException">
        ///  if <em>p_article</em> is null</exception>
        public tmpArticle_ CreateNewArticle(tmpArticle p_article)
        {
            // The copy is built against this list and starts with no parent or children.
            return tmpArticleClass.CreateNewInstance(this, p_article);
        }
        /// <summary>
        /// Creates a new folder instance which refers to <em>this</em> instance
        /// </summary>
        /// <param name="p_posno">a position number</param>
        /// <param name="p_foldername">a folder name (free text - eg title)</param>
        /// <returns>an instance of tmpFolder</returns>
        /// <exception cref="System.ArgumentNullException">
        ///  if <em>p_posno</em> is null</exception>
        /// <exception cref="System.ArgumentException">
        ///  if
        ///  <list type="bullet">
        ///     <item><em>p_posno</em> is an empty string</item>
        ///  </list>
        /// </exception>
        public tmpFolder_ CreateNewFolder(string p_posno, string p_foldername)
        {
            return tmpFolderClass.CreateNewInstance(this, p_posno, p_foldername);
        }
        /// <summary>
        /// Creates a new folder instance which refers to <em>this</em> instance and 
        ///  takes over all applicable data items of an external folder instance.
        /// </summary>
        /// <param name="p_folder">a tmpFolder instance conforming to the tmpPosition interface</param>
        /// <returns>a clone of the input instance referring to <em>this</em> instance</returns>
        /// <exception cref="System.ArgumentNullException">
        ///  if <em>p_folder</em> is null</exception>
        public tmpFolder_ CreateNewFolder(tmpFolder p_folder)
        {
            return tmpFolderClass.CreateNewInstance(this, p_folder);
        }
        /// <summary>
        /// Creates a new dummy instance which refers to <em>this</em> instance
        /// </summary>
        /// <param name="p_posno">a position number</param>
        /// <param name="p_label">a dummy label (free text - eg abbrevation of an action)</param>
        /// <returns>an instance of tmpDummy</returns>
        /// <exception cref="System.ArgumentNullException">
        ///  if any arg is null</exception>
        /// <exception cref="System.ArgumentException">
        ///  if
        ///  <list type="bullet">
        ///     <item><em>p_posno</em> is an empty string</item>
        ///  </list>
        /// </exception>
        public tmpDummy_ CreateNewDummy(string p_posno, string p_label)
        {
            return tmpDummyClass.CreateNewInstance(this, p_posno, p_label);
        }
        /// <summary>
        /// Creates a new dummy instance which refers to <em>this</em> instance and 
        ///  takes over all applicable data items of an external dummy instance.
        /// </summary>
        /// <param name="p_dummy">a tmpDummy instance conforming to the tmpPosition interface</param>
        /// <returns>a clone of the input instance referring to <em>this</em> instance</returns>
        /// <exception cref="System.ArgumentNullException">
        ///  if <em>p_dummy</em> is null</exception>
        public tmpDummy_ CreateNewDummy(tmpDummy p_dummy)
        {
            return tmpDummyClass.CreateNewInstance(this, p_dummy);
        }
        /// <summary>
        /// Creates a new text position instance which refers to <em>this</em> instance
        /// </summary>
        /// <param name="p_posno">a position number</param>
        /// <param name="p_text">a free text string</param>
        /// <returns>an instance of tmpTextPos</returns>
        /// <exception cref="System.ArgumentNullException">
        ///  if any arg is null</exception>
        /// <exception cref="System.ArgumentException">
        ///  if
        ///  <list type="bullet">
        ///     <item><em>p_posno</em> or <em>p_text</em> is an empty string</item>
        ///  </list>
        /// </exception>
        public tmpTextPos_ CreateNewTextPos(string p_posno, string p_text)
        {
            return tmpTextPosClass.CreateNewInstance(this, p_posno, p_text);
        }
        /// <summary>
        /// Creates a new text instance which refers to <em>this</em> instance and 
        ///  takes over all applicable data items of an external text instance.
        /// </summary>
        /// <param name="p_textpos">a tmpTextPos instance conforming to the tmpPosition interface</param>
        /// <returns>a clone of the input instance referring to <em>this</em> instance</returns>
        /// <exception cref="System.ArgumentNullException">
        ///  if <em>p_textpos</em> is null</exception>
        public tmpTextPos_ CreateNewTextPos(tmpTextPos p_textpos)
        {
            return tmpTextPosClass.CreateNewInstance(this, p_textpos);
        }
        /// <summary>
        /// read-only internal property: the root position
        /// </summary>
        /// <value>the root position (a folder instance, of course)</value>
        public tmpPosition_ RootPosition_
        {
            get { return m_rootpos; }
        }
        /// <summary>
        /// read-only internal property: the unique instance id
        /// </summary>
        /// <value>a unique instance identification</value>
        /// <remarks>
        /// The unique id is used to compare instance references (as object.Equals() should do
        /// this but is overloaded within the instances).
        /// </remarks>
        public Guid PosListID
        {
            get { return m_id; }
        }
        /// <summary>
        /// public method: returns an array of all article positions within the order position data
        /// </summary>
        /// <value>
        /// an array of tmpPosition instances, one for each article position, excluding article
        /// positions which are not considered artivle positions by the application 
        /// (see <see cref="tmpPosition_.UserDefinedFlag_"/> for further explanations)
        /// or an empty array, if there are no article positions at all
        /// </value>
        public tmpPosition[] GetArtPosTable()
        {
            List<tmpPosition> atbl = new List<tmpPosition>();
            // The walk starts at the root itself; the root is a folder, so it is never listed.
            iGetArtPosTableRecursion(atbl, m_rootpos);
            return atbl.ToArray();
        }
        /// <summary>
        /// read-only public property: the root position
        /// </summary>
        /// <value>the root position (a folder instance, of course)</value>
        public tmpPosition RootPosition
        {
            get { return m_rootpos; }
        }
        /// <summary>
        /// read-only public property: the number of tmpArticle positions 
        /// </summary>
        /// <value>the number of tmpArticle positions</value>
        /// <remarks>
        /// This property may be inconsistent within a given process stage depending on whether
        /// a cloned order has been maintained.
        /// </remarks>
        /// <returns>the number of tmpArticle positions within the position tree</returns>
        public uint NumArticles
        {
            get
            {
                uint numpos = 0;
                // Counting begins with the root's children, so the root folder is not in
                // NumFolders.
                iNumArticlesRecursion(m_rootpos.Children, ref numpos);
                return numpos;
            }
        }
        /// <summary>
        /// read-only public property: the number of tmpFolder positions 
        /// </summary>
        /// <value>the number of tmpFolder positions</value>
        /// <remarks>
        /// This property may be inconsistent within a given process stage depending on whether
        /// a cloned order has been maintained.
        /// </remarks>
        /// <returns>the number of tmpFolder positions within the position tree</returns>
        public uint NumFolders
        {
            get
            {
                uint numpos = 0;
                // For example, a root holding two folders that each hold one folder yields 4.
                iNumFoldersRecursion(m_rootpos.Children, ref numpos);
                return numpos;
            }
        }
        /// <summary>
        /// read-only public property: the number of tmpDummy positions 
        /// </summary>
        /// <value>the number of tmpDummy positions</value>
        /// <remarks>
        /// This property may be inconsistent within a given process stage depending on whether
        /// a cloned order has been maintained.
        /// </remarks>
        /// <returns>the number of tmpDummy positions within the position tree</returns>
        public uint NumDummies
        {
            get
            {
                uint numpos = 0;
                iNumDummiesRecursion(m_rootpos.Children, ref numpos);
                return numpos;
            }
        }
        /// <summary>
        /// read-only public property: the number of tmpTextPos positions 
        /// </summary>
        /// <value>the number of tmpTextPos positions</value>
        /// <remarks>
        /// This property may be inconsistent within a given process stage depending on whether
        /// a cloned order has been maintained.
        /// </remarks>
        /// <returns>the number of tmpTextPos positions within the position tree</returns>
        public uint NumTextPos
        {
            get
            {
                uint numpos = 0;
                iNumTextPosRecursion(m_rootpos.Children, ref numpos);
                return numpos;
            }
        }
        #region internal helpers
        /// <summary>
        /// internal helper to implement recursive analysis for <see cref="IsKnownPosition"/>
        /// </summary>
        /// <param name="p_pos">the position tree branch being analyzed within the current recursion stage</param>
        /// <param name="p_refpos">the position the list is being checked for</param>
        /// <param name="p_flag">output flag: if true, the position has been found</param>
        private void iIsKnownPositionRecursion(tmpPosition p_pos, tmpPosition p_refpos, ref bool p_flag)
        {
            if (p_pos != null)
            {
                // Once the flag is true it stays true, so the callers can stop at the first match.
                p_flag = p_flag || p_pos.Equals(p_refpos);
                if (!p_flag)
                {
                    foreach (tmpPosition cpos in p_pos.Children)
                    {
                        iIsKnownPositionRecursion(cpos, p_refpos, ref p_flag);
                        if (p_flag)
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// internal helper to implement recursive analysis for <see cref="GetArtPosTable"/>
        /// </summary>
        /// <param name="p_tbl">the actual result array</param>
        /// <param name="p_pos">the root positon</param>
        private void iGetArtPosTableRecursion(List<tmpPosition> p_tbl, tmpPosition_ p_pos)
        {
            if (p_pos != null)
            {
                // Only articles whose UserDefinedFlag_ is set are listed; articles with the flag
                // false are left out, while NumArticles counts every article.
                if (p_pos.UserDefinedFlag_ && (p_pos is tmpArticle))
                    p_tbl.Add(p_pos);
                // Children are searched whatever the parent's type or flag, so flagged articles
                // below any position are found.
                foreach (tmpPosition_ child_pos in p_pos.Children_)
                    iGetArtPosTableRecursion(p_tbl, child_pos);
            }
        }
        /// <summary>
        /// internal helper to implement recursive analysis for <see cref="NumArticles"/>
        /// </summary>
        /// <param name="p_posarray">the position tree branch being analyzed within the current recursion stage</param>
        /// <param name="p_counter">counter output parameter</param>
        private void iNumArticlesRecursion(tmpPosition[] p_posarray, ref uint p_counter)
        {
            foreach (tmpPosition pos in p_posarray)
            {
                if (pos is tmpArticle)
                    p_counter++;
                // Every branch is walked to the end; the depth of recursion equals the depth of
                // the tree.
                iNumArticlesRecursion(pos.Children, ref p_counter);
            }
        }
        /// <summary>
        /// internal helper to implement recursive analysis for <see cref="NumFolders"/>
        /// </summary>
        /// <param name="p_posarray">the position tree branch being analyzed within the current recursion stage</param>
        /// <param name="p_counter">counter output parameter</param>
        private void iNumFoldersRecursion(tmpPosition[] p_posarray, ref uint p_counter)
        {
            foreach (tmpPosition pos in p_posarray)
            {
                if (pos is tmpFolder)
                    p_counter++;
                iNumFoldersRecursion(pos.Children, ref p_counter);
            }
        }
        /// <summary>
        /// internal helper to implement recursive analysis for <see cref="NumDummies"/>
        /// </summary>
        /// <param name="p_posarray">the position tree branch being analyzed within the current recursion stage</param>
        /// <param name="p_counter">counter output parameter</param>
        private void iNumDummiesRecursion(tmpPosition[] p_posarray, ref uint p_counter)
        {
            foreach (tmpPosition pos in p_posarray)
            {
                if (pos is tmpDummy)
                    p_counter++;
                iNumDummiesRecursion(pos.Children, ref p_counter);
            }
        }
        /// <summary>
        /// internal helper to implement recursive analysis for <see cref="NumTextPos"/>
        /// </summary>
        /// <param name="p_posarray">the position tree branch being analyzed within the current recursion stage</param>
        /// <param name="p_counter">counter output parameter</param>
        private void iNumTextPosRecursion(tmpPosition[] p_posarray, ref uint p_counter)
        {
            foreach (tmpPosition pos in p_posarray)
            {
                if (pos is tmpTextPos)
                    p_counter++;
                iNumTextPosRecursion(pos.Children, ref p_counter);
            }
        }
        /// <summary>
        /// helper to recursively facilitate the implementation of GetbasketItemIdTable
        /// </summary>
        /// <param name="p_posarray">an array of tmpPosition_ source instances</param>
        /// <param name="p_ids">a tmpPosition_ BasketItemId target list</param>
        private void iGetBasketItemIdTableRecursion(tmpPosition_[] p_posarray,
                                                    List<string> p_ids)
        {
            foreach (tmpPosition_ pos in p_posarray)
            {
                // Each id is added before those of its children, giving pre-order, e.g. folder A
                // with child B yields A, B.
                p_ids.Add(pos.BasketItemId_);
                iGetBasketItemIdTableRecursion(pos.Children_, p_ids);
            }
        }
        /// <summary>
        /// helper to recursively facilitate the implementation of GetViewItemIdTable
        /// </summary>
        /// <param name="p_posarray">an array of tmpPosition_ source instances</param>
        /// <param name="p_ids">a tmpPosition_ ViewItemId target list</param>
        private void iGetViewItemIdTableRecursion(tmpPosition_[] p_posarray,
                                                 List<string> p_ids)
        {
            foreach (tmpPosition_ pos in p_posarray)
            {
                p_ids.Add(pos.ViewItemId_);
                iGetViewItemIdTableRecursion(pos.Children_, p_ids);
            }
        }
        #endregion
    }

}
