/// <summary>
/// Version pair for one texture; unequal versions make ImageNode download again.
/// </summary>
public class ImageConfig
{
    public int    m_iOldVersion = 0;
    public int    m_iNewVersion = 0;
    public string m_strName = string.Empty;
}
