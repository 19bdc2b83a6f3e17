using System;
using personalplaner.business.enums;

namespace personalplaner.business.stamm
{
    /// <summary>
    /// Header of a work plan: identifiers of plan, working-day type, year and schema, plus the date
    /// range, status and display layout.
    /// </summary>
    public class ArbeitsPlanHeader : ItemBase
    {
        #region "Properties"

        int _planId;
        /// <summary>
        /// Die ID des Arbeitsplanes
        /// </summary>
        public int PlanId
        {
            get { return _planId; }
            set
            {
                _planId = value;
                RaisePropertyChanged("PlanId");
            }
        }

        int _arbeitsTageId;
        /// <summary>
        /// Die ID des ArbeitsTageTypes
        /// </summary>
        public int ArbeitsTageId
        {
            get { return _arbeitsTageId; }
            set
            {
                _arbeitsTageId = value;
                RaisePropertyChanged("ArbeitsTageId");
            }
        }

        int _jahrId;
        /// <summary>
        /// Die ID des Jahrs
        /// </summary>
        public int JahrId
        {
            get { return _jahrId; }
            set
            {
                _jahrId = value;
                RaisePropertyChanged("JahrId");
            }
        }

        /// <summary>
        /// SchemaId is stored without validation; any int, including 0, is accepted.
        /// </summary>
        int _schemaId;
        public int SchemaId
        {
            get { return _schemaId; }
            set
            {
                _schemaId = value;
                RaisePropertyChanged("SchemaId");
            }
        }

        /// <summary>
        /// Von and Bis are not checked against each other, so an end date before the start date is
        /// stored as given.
        /// </summary>
        DateTime _von;
        /// <summary>
        /// Das Anfangsdatum des Arbeitsplans
        /// </summary>
        public DateTime Von
        {
            get { return _von; }
            set
            {
                _von = value;
                RaisePropertyChanged("Von");
            }
        }

        DateTime _bis;
        /// <summary>
        /// Das Enddatum des Arbeitsplans
        /// </summary>
        public DateTime Bis
        {
            get { return _bis; }
            set
            {
                _bis = value;
                RaisePropertyChanged("Bis");
            }
        }

        /// <summary>
        /// Status starts at the enum's default value until set.
        /// </summary>
        enStatus _status;
        /// <summary>
        /// Status des Arbeitsplans 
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

        /// <summary>
        /// Layout starts as null, so readers must handle a missing layout.
        /// </summary>
        string _layout;
        /// <summary>
        /// Das Layout, das momentan für den Player verwendet wird (ist in der Planverwaltung wählbar) 
        /// </summary>
        public string Layout
        {
            get { return _layout; }
            set
            {
                _layout = value;
                RaisePropertyChanged("Layout");
            }
        }

        #endregion
    }
}
