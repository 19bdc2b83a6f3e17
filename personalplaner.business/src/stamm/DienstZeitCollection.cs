/*
 * Groups DienstZeit entries that belong together. The date range, flags and ids are read from the
 * first entry only, and ZeitTotal sums the work-time entries. IsExpanded is the only state the
 * collection stores itself.
 */
using System;
using System.Linq;
using personalplaner.business.enums;

namespace personalplaner.business.stamm
{
    public class DienstZeitCollection : CollectionBase<DienstZeit>
    {
        #region Fields

        private bool _isExpanded;
        
        #endregion

        #region Properties

        /// <summary>
        /// These first-entry properties need a non-empty collection, and they reflect the first
        /// entry alone.
        /// </summary>
        public DateTime DatumVon
        {
            get
            {
                return this.FirstOrDefault().DatumVon;
            }
        }

        public DateTime DatumBis
        {
            get
            {
                return this.FirstOrDefault().DatumBis;
            }
        }

        public bool IsAbteilungsZeit
        {
            get
            {
                return this.FirstOrDefault().IsAbteilungsZeit;
            }
        }

        public int DienstZeitId
        {
            get
            {
                return this.FirstOrDefault().DienstZeitId;
            }
        }

        public int DienstId
        {
            get
            {
                return this.FirstOrDefault().DienstId;
            }
        }


        public bool IsExpanded
        {
            get 
            { 
                return _isExpanded; }
            set 
            { 
                _isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Sums Zeit over entries of type Arbeit only and rounds to 2 places. Example: Arbeit
        /// entries of 4.25 and 3.333 plus a non-Arbeit entry of 1 give 7.583, rounded to 7.58. With
        /// no Arbeit entries the result is 0. No change notification is raised for it here.
        /// </summary>
        public double ZeitTotal
        {
            get
            {
                return Math.Round(this.Where(dz => (dz.ZeitEinheitTyp == enZeiteinheit.Arbeit))
                                  .Select(dz => dz.Zeit)
                                  .Sum(), 2);
            }            
        }

        #endregion
    }
}
