namespace Qualerex.MassScheduling.Admin
{
    using Qualerex.CompositeUI.Common;

    /// <summary>
    /// Admin screen contract; SelectGroup lets the presenter reselect a group after its query
    /// changes.
    /// </summary>
    public interface IAdminView : ICustomView, IUserNotification
    {
        /// <summary>
        /// Select given group after query change
        /// </summary>
        /// <param name="groupKey">ScreeningGroupKey to select</param>
        void SelectGroup(decimal groupKey);
    }
}
