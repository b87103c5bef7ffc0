/*
 * Loader that supplies the iOS Facebook implementation as an IOSFacebook component obtained from
 * FBComponentFactory.
 */
namespace Facebook
{
    public class IOSFacebookLoader : FB.CompiledFacebookLoader
    {
        public IOSFacebookLoader() {}

        protected override IFacebook fb { get { return FBComponentFactory.GetComponent<IOSFacebook> (); } }
    }
}
