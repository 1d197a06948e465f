/*
 * Declares an empty HttpApplication subclass that adds no application event handlers.
 */
namespace ASP
{
    public class GlobalParam : System.Web.HttpApplication
    {
    }
}
