/*
 * Callback for notifying that editing of a business object began.
 */
namespace ZALNOMEX.AppFramework
{
    public delegate void BusinessObjectEditBegunEventHandler(object sender, BusinessObject domainObject);
}
