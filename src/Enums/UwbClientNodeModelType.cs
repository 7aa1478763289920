namespace Zalvotia.Ics.Uwb.Enums
{
    /// <summary>
    /// The tag's model; stored as a byte in the node's ExtraProperties.
    /// </summary>
    public enum UwbClientNodeModelType
    {
        /// <summary>
        /// 工卡
        /// </summary>
        Card = 0,

        /// <summary>
        /// 安全帽
        /// </summary>
        Helmet = 1
    }
}
