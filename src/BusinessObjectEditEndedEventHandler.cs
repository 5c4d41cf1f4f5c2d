/*
 * Callback for an ended edit; the flag tells whether the object changed.
 */
namespace ZALNOMEX.AppFramework
{
    public delegate void BusinessObjectEditEndedEventHandler(
        object sender,
        BusinessObject domainObject,
        bool wasModifiedInThisEditTransaction);
}
