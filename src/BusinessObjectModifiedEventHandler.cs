/*
 * Callback telling listeners which business object was modified.
 */
namespace ZALNOMEX.AppFramework
{
    public delegate void BusinessObjectModifiedEventHandler(object sender, BusinessObject domainObject);
}
