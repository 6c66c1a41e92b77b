namespace ER_Factory
{
    /// <summary>
    /// The interface language chosen in Language_Set; Set_Language maps it to the culture names
    /// en, zh-CN and zh-HK.
    /// </summary>
    public enum EnvironmentLanguage
    {
        English,
        Chinese_CN,
        Chinese_HK
    }
}
