/*
 * Wraps up to two untyped objects in one value; the second is optional and defaults to null.
 */
namespace UIFramework
{
    public class PanelData
    {
        public object data;

        public object data2;

        public PanelData(object data, object data2 = null)
        {
            this.data = data;
            this.data2 = data2;
        }
    }
}
