/*
 * Base data holder whose only member is one public status string, inherited by derived classes.
 */
namespace Assets.MibelorSdk.Bean
{
    class BaseBean
    {
        public string status;
    }
}
