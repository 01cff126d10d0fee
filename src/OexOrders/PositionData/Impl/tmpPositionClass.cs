using System;
using System.Collections.Generic;
using NLog;
using RenraDex.Logging;
using RenraDex.Properties;

namespace RenraDex.OexOrders.PositionData.Impl
{
    /// <summary>
    /// abstract temporary container for common order position data
    /// </summary>
    internal abstract class tmpPositionClass : tmpPosition_,
                                               tmpPosition
    {
        #region private fields
        private readonly tmpPositionListClass m_poslist;
        private readonly string m_posno;
        private tmpPosition_ m_parent;
        private tmpArtTexts_ m_texts;
        private List<tmpPosition_> m_children;
        private string m_bskitemid;
        private string m_viewitemid;
        private string m_viewid;
        private bool m_userflag;
        private uint m_userindex;
        #endregion
        /// <summary>
        /// initializing constructor for a new but empty instance
        /// </summary>
        /// <remarks>
        /// Use the standard factory method of derived classes.
        /// </remarks>
        /// <param name="p_poslist">an <see cref="tmpPositionListClass">ordering container</see></param>
        /// <param name="p_posno">a position number</param>
        /// <exception cref="System.ArgumentNullException">if any arg is null</exception>
        /// <exception cref="System.ArgumentException">if <em>p_posno</em> is empty or null</exception>
        protected tmpPositionClass(tmpPositionListClass p_poslist, string p_posno)
        {
            // The argument checks come before any field is set, so a failed construction leaves no
            // partly built position behind.
            if (p_poslist == null)
                throw new ArgumentNullException("p_poslist");
            if (p_posno == null)
                throw new ArgumentNullException("p_posno");
            // An empty position number is rejected because Equals and GetHashCode key positions on
            // list plus number.
            if (string.Empty == p_posno)
                throw new ArgumentException(Resources.Generic_ExMsgStringArgumentMustNotBeEmpty,
                                            "p_posno");
            m_poslist = p_poslist;
            m_posno = p_posno;
            m_parent = null;
            m_children = new List<tmpPosition_>();
            m_bskitemid = null;
            m_viewitemid = null;
            m_viewid = null;
            m_userflag = false;
            m_userindex = 0;
            m_texts = tmpArtTextsClass.CreateNewInstance();
        }
        /// <summary>
        /// initializing constructor for a copy
        /// </summary>
        /// <remarks>
        /// <para>
        /// Any object references in <em>p_pos</em> will be re-assembled to equalisable
        /// copies within the new instance; with that exception all
        /// data will be simply assigned. Any child positions, whether they be derivatives
        /// of tmpPosition or not, will not be taken over by the new instance since this may cause
        /// unwanted side-effects. (That is, for example, for an original article  
        /// tmpArticle` (artA) <em>not</em> to be automatically added as a child within the target
        /// tmpPositionList (posListA) when creating its copy within the target tmpPositionList
        /// (posListB) although artA has been added as a child of a folder within posListA.) Child positions,
        /// if any, must be explicitely re-created using e.g. 
        /// <see cref="tmpPosition_.AddChildPosition">.AddChildPosition</see> on the copy.
        /// </para>
        /// <para>Since the source pricing instances have been placed in the new instance as copies,
        /// the new instance will in fact be a member of the source
        /// <see cref="tmpPositionListClass">container argument</see>; the reference of the
        /// cloned pricing instances will be obtained from the source position.
        /// </para>
        /// </remarks>
        /// <param name="p_poslist">an <see cref="tmpPositionListClass">ordering container</see></param>
        /// <param name="p_pos">the source article position</param>
        /// <exception cref="System.ArgumentNullException">if <em>p_pos</em> or <em>p_poslist</em> is null</exception>
        protected tmpPositionClass(tmpPositionListClass p_poslist, tmpPosition p_pos)
        {
            if (p_poslist == null)
                throw new ArgumentNullException("p_poslist");
            if (p_pos == null)
                throw new ArgumentNullException("p_pos");
            m_poslist = p_poslist;
            // The copy keeps the source position number but belongs to the list passed in, so it
            // equals no position of the source list.
            m_posno = p_pos.PositionNumber;
            // Parent, children and all ids are reset rather than copied, so the copy starts
            // detached; children must be added again with AddChildPosition.
            m_parent = null;
            m_children = new List<tmpPosition_>();
            m_bskitemid = null;
            m_viewitemid = null;
            m_viewid = null;
            m_userflag = false;
            m_userindex = 0;
            // The texts are deep-copied, so later edits to the copy's texts never reach the
            // source.
            m_texts = tmpArtTextsClass.CreateNewInstance(p_pos.PositionTexts);
        }
        #region tmpPosition_

        public abstract tmpPositionType Type { get; }

        #endregion
        #region object overrides
        public override string ToString()
        {
            return "Position " + m_posno;
        }

        /// <summary>
        /// Two positions are equal when they belong to the same list and carry the same position
        /// number; the type and content are ignored, so a folder and an article numbered alike in
        /// one list compare equal.
        /// </summary>
        public override bool Equals(object p_obj)
        {
            tmpPosition pos;
            bool rb = false;
            pos = p_obj as tmpPosition;
            if (pos != null)
                rb = PositionList.Equals(pos.PositionList) &&
                     (PositionNumber == pos.PositionNumber);
            return rb;
        }

        public override int GetHashCode()
        {
            // Built from the same two members as Equals so equal positions hash alike.
            return PositionList.GetHashCode() ^
                   PositionNumber.GetHashCode();
        }
        #endregion
        #region interface implementation (tmpPosition_)
        /// <summary>
        /// Adds p_childpos as a child position.
        /// </summary>
        /// <param name="p_childpos">the child position to be added</param>
        /// <exception cref="System.ArgumentNullException">if
        ///  <em>p_childpos</em> is null</exception>
        /// <exception cref="System.ArgumentException">
        ///  if
        ///  <list type="bullet">
        ///     <item><em>p_childpos</em> references another tmpPositionList</item>
        ///     <item><em>p_childpos</em> is already known to the current tmsPositionList</item>
        ///     <item><em>p_childpos</em> already has a parent set</item>
        /// </list>
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        ///  if <em>p_childpos</em> refers to the same position as the current position
        /// </exception>
        public void AddChildPosition(tmpPosition_ p_childpos)
        {
            if (p_childpos == null)
                throw new ArgumentNullException("p_childpos");
            // A child must belong to the same list as its parent; the argument name in this
            // exception differs from the parameter name.
            if (!m_poslist.Equals(p_childpos.PositionList))
                throw new ArgumentException("Wrong instance of tmpPositionList", "p_cls_pos");
            // IsKnownPosition searches the tree from the root by Equals, so a second position with
            // an already used number in the same list is rejected here.
            if (m_poslist.IsKnownPosition(p_childpos))
                throw new ArgumentException("Position already exists in tmpPositionList.", "p_childpos");
            // Together with the check above this keeps the structure a tree: every position has at
            // most one parent.
            if (p_childpos.Parent != null)
                throw new ArgumentException("Position already has a parent.", "p_childpos");
            // Only a direct self-add is caught; the earlier known-position check is what stops
            // adding an ancestor that is already in the tree.
            if (this.Equals(p_childpos))
                throw new InvalidOperationException("Position can not be its own child.");
            // The child is appended before its parent link is set; both steps are needed for
            // Parent and Children to agree.
            m_children.Add(p_childpos);
            p_childpos.Parent_ = this;
        }
        /// <summary>
        /// Clears the references to all child positions.
        /// </summary>
        /// <remarks>Call this method to break applicable child position branches.</remarks>
        public void ClearChildPositions()
        {
            // Only the parent's list is emptied; the former children keep their Parent reference,
            // so they still fail the "already has a parent" check if added elsewhere.
            m_children.Clear();
        }
        public tmpPositionList_ PositionList_
        {
            get { return m_poslist; }
        }
        public tmpPosition_[] Children_
        {
            // Returns a fresh array each call, so changing the array does not change the tree.
            get { return m_children.ToArray(); }
        }
        public tmpPosition_ Parent_
        {
            get { return m_parent; }
            set { m_parent = value; }
        }
        public string BasketItemId_
        {
            get { return m_bskitemid; }
            set { m_bskitemid = value; }
        }
        public string ViewItemId_
        {
            get { return m_viewitemid; }
            set { m_viewitemid = value; }
        }
        public string ViewId_
        {
            get { return m_viewid; }
            set { m_viewid = value; }
        }
        public bool UserDefinedFlag_
        {
            get { return m_userflag; }
            set { m_userflag = value; }
        }
        public uint UserIdx_
        {
            get { return m_userindex; }
            set { m_userindex = value; }
        }
        public tmpArtTexts_ PositionTexts_
        {
            get { return m_texts; }
        }
        #endregion
        #region interface implementation (tmpPosition)
        /// <summary>
        /// the collection the position belongs to
        /// </summary>
        /// <value>
        /// the collection the position belongs to
        /// </value>
        public tmpPositionList PositionList
        {
            get { return m_poslist; }
        }
        /// <summary>
        /// the position number (<em>d:PositionCode</em>)
        /// </summary>
        /// <value>
        /// the position number
        /// </value>
        public string PositionNumber
        {
            get { return m_posno; }
        }
        /// <summary>
        /// the reference of the parent position or null, if the current
        /// position has no parent
        /// </summary>
        /// <value>
        /// either a tmpPosition interface instance or null
        /// </value>
        public tmpPosition Parent
        {
            get { return m_parent; }
        }
        /// <summary>
        /// an array of reference to child positions (or an empty array if none)
        /// </summary>
        public tmpPosition[] Children
        {
            // The array is a snapshot; the elements are the same position objects, only seen
            // through the read-only interface.
            get { return iConvertToArray(m_children); }
        }
        /// <summary>
        /// the structure with the position specific texts (maybe empty but not null)
        /// </summary>
        public tmpArtTexts PositionTexts
        {
            get { return m_texts; }
        }
        #endregion
        #region internal helpers
        /// <summary>
        /// internal helper for the <see cref="Children"/> getter
        /// </summary>
        /// <param name="p_inlist">an input list of <see cref="tmpPosition_"/>s</param>
        /// <returns>an array of <see cref="tmpPosition"/>s taken from the input list</returns>
        private tmpPosition[] iConvertToArray(List<tmpPosition_> p_inlist)
        {
            Converter<tmpPosition_, tmpPosition>
             converter = new Converter<tmpPosition_, tmpPosition>(iConvertToReadOnlyType);
            return p_inlist.ConvertAll(converter).ToArray();
        }
        /// <summary>
        /// internal helper for the <see cref="iConvertToArray"/> method
        /// </summary>
        /// <param name="p_position">a <see cref="tmpPosition_"/> instance</param>
        /// <returns>a <see cref="tmpPosition"/> instance (reference to input)</returns>
        private tmpPosition iConvertToReadOnlyType(tmpPosition_ p_position)
        {
            // No copy is made; the conversion is a reference cast only.
            return p_position;
        }
        #endregion
    }

}
