namespace Keeper
{
    public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant
    {
        public Resource()
        {
        }
    }
}
