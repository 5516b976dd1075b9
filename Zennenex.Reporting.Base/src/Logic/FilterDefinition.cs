/*
 * Describes a filter by its name and its FilterDataType; both properties are plain storage that
 * accept any value, and nothing here validates the name or checks for duplicates.
 */
namespace Zennenex.Reporting.Base.Logic
{
    public class FilterDefinition
    {
        private string sName;
        private FilterDataType eDataType;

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

        public FilterDataType DataType
        {
            get
            {
                return eDataType;
            }

            set
            {
                eDataType = value;
            }
        }
    }
}
