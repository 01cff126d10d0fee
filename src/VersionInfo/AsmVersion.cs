using System;
using System.Reflection;

namespace RenraDex.VersionInfo
{
    /// <summary>
    /// Name and version of the assembly that holds a given type.
    /// </summary>
    internal class AsmVersion
    {
        private readonly AssemblyName m_asmname;

        public AsmVersion(Type p_type)
        {
            if (p_type == null) { throw new ArgumentNullException("p_type"); }
            m_asmname = p_type.Assembly.GetName();
        }

        public string AsmName
        {
            get { return m_asmname.Name; }
        }

        public int Major
        {
            get { return m_asmname.Version.Major; }
        }

        public int Minor
        {
            get { return m_asmname.Version.Minor; }
        }

        /// <summary>
        /// The version as "major.minor.build".
        /// </summary>
        public string GetVersionName()
        {
            return m_asmname.Version.ToString(3);
        }
    }
}
