/*
 * Hands out one shared Resources object, built on the first read of the static property and kept
 * in a static field for every later read.
 */
namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    #region "Create singleton"

    public class MyImagesResourcesFactory
    {
        /// <summary>
        /// Private, so the factory itself is never instantiated; only its static member is used.
        /// </summary>
        private MyImagesResourcesFactory()
        {
        }

        public static IXVEVO.CUE.Gallery.Projects.SlideShow.Resources Resources
        {
            get
            {
                if (miResources != null)
                    return miResources;
                else
                {
                    miResources = new Resources();
                    return miResources;
                }
            }
        }

        private static IXVEVO.CUE.Gallery.Projects.SlideShow.Resources miResources=null;
    }

    #endregion
}
