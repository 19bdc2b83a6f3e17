using personalplaner.business.common;
using personalplaner.business.enums;

namespace personalplaner.business.stamm
{
    /// <summary>
    /// Der Plan der angezeigt bzw. zuletzt im Planungsjahr erstellt worden ist
    /// </summary>
    public class PlanSchema : ItemBase
    {
        #region fields

        /// <summary>
        /// Holds the plan ID of the shown or most recently created plan, as the summary of SchemaID
        /// says.
        /// </summary>
        private int _schemaID;
        private enStatus _status;

        #endregion fields

        #region properties

        /// <summary>
        /// Plan_ID des Plans
        /// </summary>
        public int SchemaID
        {
            get { return _schemaID; }
            set
            {
                _schemaID = value;
                RaisePropertyChanged("SchemaID");
            }
        }

        /// <summary>
        /// Only Active and Inactive exist in enStatus, so a fresh instance reads as Active, its
        /// zero value.
        /// </summary>
        public enStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        #endregion properties
    }
}
