/*
 * Maps a SpecVersionID to its major, minor and build numbers. Only the supported IDs 1.1.1, 2.1.0
 * and the 2.1.0 plus variant are accepted; obsolete or unknown IDs make the constructor throw
 * ArgumentException.
 */
using System;

namespace RenraDex.OexOrders
{
    internal class OexOrdersSpecVersionClass : OexOrdersSpecVersion
    {
        private uint m_version_mj;
        private uint m_version_mn;
        private uint m_version_bld;

        /// <summary>
        /// Keeps the original enum value, so v2_1_0 and v2_1_0_plus stay distinguishable although
        /// both report 2.1.0.
        /// </summary>
        private SpecVersionID m_id;

        public OexOrdersSpecVersionClass(SpecVersionID p_specversid)
        {
            switch (p_specversid)
            {
                // The numbers are set before throwing so that ToString() in the message can show
                // the rejected version, for example "1.0.1".
                case (SpecVersionID.v1_0_1):
                    iSetVersionNumbers(1, 0, 1);
                    throw new ArgumentException(string.Format(Properties.Resources.OrdersSpecVersion_ExMsgObsoleteSpecVersionID, ToString()), "p_specversid");

                case (SpecVersionID.v1_1_0):
                    iSetVersionNumbers(1, 1, 0);
                    throw new ArgumentException(string.Format(Properties.Resources.OrdersSpecVersion_ExMsgObsoleteSpecVersionID, ToString()), "p_specversid");

                case (SpecVersionID.v1_1_1):
                    iSetVersionNumbers(1, 1, 1);
                    break;

                case (SpecVersionID.v2_0_0):
                    iSetVersionNumbers(2, 0, 0);
                    throw new ArgumentException(string.Format(Properties.Resources.OrdersSpecVersion_ExMsgObsoleteSpecVersionID, ToString()), "p_specversid");

                case (SpecVersionID.v2_1_0):
                case (SpecVersionID.v2_1_0_plus):
                    iSetVersionNumbers(2, 1, 0);
                    break;

                // Unrecognized values are formatted from the enum value itself, since no numbers
                // are known for them.
                default:
                    throw new ArgumentException(string.Format(Properties.Resources.OrdersSpecVersion_ExMsgUnknownSpecVersionID, p_specversid), "p_specversid");
            }

            // Reached only for supported IDs; a constructor that throws yields no object.
            m_id = p_specversid;
        }

        public SpecVersionID ID
        {
            get { return m_id; }
        }

        public uint Major
        {
            get { return m_version_mj; }
        }

        public uint Minor
        {
            get { return m_version_mn; }
        }

        public uint Build
        {
            get { return m_version_bld; }
        }

        public override string ToString()
        {
            // Renders dotted numbers, for example "2.1.0" for v2_1_0_plus.
            return (m_version_mj.ToString() + "." + m_version_mn.ToString() + "." + m_version_bld.ToString());
        }

        private void iSetVersionNumbers(uint p_mj, uint p_mn, uint p_bld)
        {
            m_version_mj = p_mj;
            m_version_mn = p_mn;
            m_version_bld = p_bld;
        }
    }
}
