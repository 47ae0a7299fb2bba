/// <summary>
/// 色々な箇所で共通して使うメッセージ.
/// </summary>
public static partial class GameMessage {

    /// <summary>
    /// 言語.
    /// </summary>
    public enum eLanguage
    {
        /// <summary>
        /// -1 marks no language, so eJapanese is 0, eEnglish 1, eChinese 2.
        /// </summary>
        eInvalid = -1
        ,
        eJapanese
        ,
        eEnglish
        ,
        eChinese
    }
}
