using System;

namespace RenraDex.OexOrders.ProjectData
{
  /// <summary>
  /// Daten im import/export Bereich von BSK
  /// </summary>
  class tmpDateEntry
  {
    private bool m_export;
    /// <summary>
    /// Fixed is 0, so it is also the enum's default value.
    /// </summary>
    internal enum Format { Fixed = 0, Week};
    private Format m_format;
    /// <summary>
    /// The field initializer is overwritten by the constructor with the current time, so the stored
    /// value includes the time of day.
    /// </summary>
    private DateTime m_value = DateTime.Today;

    /// <summary>
    /// Flag ob exportiert werden soll
    /// </summary>
    public bool Export
    {
      get{ return m_export; }
      set{ m_export = value; }
    }

    /// <summary>
    /// Die Referenz zum Datum
    /// </summary>
    public DateTime Value
    {
      get{ return m_value; }
      set{ m_value = value; }
    }

    /// <summary>
    /// Die Formatierung des Datums im Importer
    /// </summary>
    public Format DateFormat
    {
      get { return m_format; }
      set { m_format = value; }
    }

    /// <summary>
    /// Die Daten im import/export Bereich von BSK
    /// </summary>
    public tmpDateEntry()
    {
      m_export = false;
      m_value = DateTime.Now;
      m_format = Format.Fixed;
    }

    /// <summary>
    /// Sets the date to 21 days from now; this method is not called here.
    /// </summary>
    private void iInitialize_Date()
    {
      m_value = DateTime.Now.AddDays( 21 );
    }

    /// <summary>
    /// Formatierung in String speichern
    /// </summary>
    /// <returns></returns>
    public string FormatToString()
    {
      // Only Week maps to "W"; every other value, including undefined enum values, gives "D".
      if( Format.Week == m_format )
      {
        return "W";
      }
      return "D"; //default
    }

    /// <summary>
    /// Formatierung aus String laden
    /// </summary>
    /// <param name="p_fmt"></param>
    public void FormatFromString( string p_fmt )
    {
      m_format = Format.Fixed; //default
      // Comparison is case-insensitive, so "w" also means Week; anything else, including null,
      // falls back to Fixed.
      if( !string.IsNullOrEmpty( p_fmt ) && "W" == p_fmt.ToUpperInvariant() )
      {
        m_format = Format.Week;
      }
    }
  }
}
