// Stand-in of the host's type library (EAICOM): the application's services and the project.
namespace EAICOM
{
    public interface PackageManager
    {
        string GetManufacturerName(string p_manid);
    }

    public interface CatalogManager { }

    public interface ImageFactory
    {
        void SaveImageFromURI(string p_uri, string p_filepath);
    }

    /// <summary>
    /// Up to three buttons; the last two arguments are the indexes of the default and the escape
    /// button. Question2 takes button labels and returns the index of the button pressed.
    /// </summary>
    public interface MessageBox
    {
        MBButton Information(string p_title, string p_msg, MBButton p_b1, MBButton p_b2, MBButton p_b3, int p_default, int p_escape);
        MBButton Warning(string p_title, string p_msg, MBButton p_b1, MBButton p_b2, MBButton p_b3, int p_default, int p_escape);
        MBButton Error(string p_title, string p_msg, MBButton p_b1, MBButton p_b2, MBButton p_b3, int p_default, int p_escape);
        MBButton Question(string p_title, string p_msg, MBButton p_b1, MBButton p_b2, MBButton p_b3, int p_default, int p_escape);
        int Question2(string p_title, string p_msg, string p_b1, string p_b2, string p_b3, int p_default, int p_escape);
    }

    public interface Locale
    {
        /// <summary>string[] of language codes.</summary>
        object GetEffectiveProductDataLanguages();
    }

    public interface _ProjectManager
    {
        Project2 CurrentProject { get; }
    }

    public interface ProjectManager : _ProjectManager { }

    public interface Project2
    {
        ProjectSettings ProjectSettings { get; }
    }

    public interface ProjectSettings
    {
        string ProjectNumber { get; }
        string ProjectDescription { get; set; }
    }

    public interface ProjectSettings2 : ProjectSettings
    {
        /// <summary>The DomNode under which the application keeps its data with this tag.</summary>
        object GetAppData(string p_tag);
    }

    public interface PropEditModel { }
}
