/*
 * Holds one filter as a name with an untyped value; both properties store whatever they are given,
 * null included.
 */
namespace Zennenex.Reporting.Base.Logic
{
    public class Filter
    {
        private string sName;
        private object objValue;

        public string Name
        {
            get
            {
                return sName;
            }

            set
            {
                sName = value;
            }
        }

        /// <summary>
        /// Typed as object, so readers must cast it back.
        /// </summary>
        public object Value
        {
            get
            {
                return objValue;
            }

            set
            {
                objValue = value;
            }
        }
       
    }
}
