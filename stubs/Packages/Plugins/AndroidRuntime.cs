// Stands in for Xamarin.Android's Android.Runtime: off the phone there are no resource ids to update.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
