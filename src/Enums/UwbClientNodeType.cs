namespace Zalvotia.Ics.Uwb.Enums
{
    /// <summary>
    /// What a node is bound to through its BindId.
    /// </summary>
    public enum UwbClientNodeType
    {
        /// <summary>
        /// 员工
        /// </summary>
        Employee = 0,

        /// <summary>
        /// 车辆
        /// </summary>
        Vehicle = 1
    }
}
