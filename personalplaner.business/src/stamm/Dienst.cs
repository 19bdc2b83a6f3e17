/*
 * A service definition with name, short and long text, department, type and color. Each stored
 * property raises a change notification when set. RGB and ColorString read Color through extension
 * conversions and assign it only while Color is empty, so the first loaded color wins.
 * IsPropertyValid adds two validation rules on top of the base class. DienstType exposes Typ as an
 * enDienstType and stores its value through Typ.
 */
using System;
using System.Windows.Media;
using personalplaner.business.enums;
using personalplaner.business.extensions;

namespace personalplaner.business.stamm
{
    public class Dienst : ItemBase
    {
        int _dienstID;
        public int DienstID { get { return _dienstID; } set { _dienstID = value; RaisePropertyChanged("DienstID"); } }

        bool _isGerechnet;
        public bool IsGerechnet { get { return _isGerechnet; } set { _isGerechnet = value; RaisePropertyChanged("IsGerechnet"); } }

        int _einsatzProTag;
        public int EinsatzProTag { get { return _einsatzProTag; } set { _einsatzProTag = value; RaisePropertyChanged("EinsatzProTag"); } }

        string _dienstName;
        public string DienstName { get { return _dienstName; } set { _dienstName = value; RaisePropertyChanged("DienstName"); } }

        string _kurzText;
        public string KurzText { get { return _kurzText; } set { _kurzText = value; RaisePropertyChanged("KurzText"); } }

        string _langText;
        public string LangText { get { return _langText; } set { _langText = value; RaisePropertyChanged("LangText"); } }

        int _abteilungID;
        public int AbteilungID { get { return _abteilungID; } set { _abteilungID = value; RaisePropertyChanged("AbteilungID"); } }

        string _abteilungName;
        public string AbteilungName { get { return _abteilungName; } set { _abteilungName = value; RaisePropertyChanged("AbteilungName"); } }

        int _typ;
        public int Typ { get { return _typ; } set { _typ = value; RaisePropertyChanged("Typ"); } }

        public int RGB { get { return Color.ToInt(); } set { if (!Color.HasValue) { Color = value.ToColor(); } } }

        Color? _color;
        public Color? Color { get { return _color; } set { _color = value; RaisePropertyChanged("Color"); } }

        public string ColorString { get { return Color.ToArgbString(); } set { if (!Color.HasValue) { Color = value.ToColor(); } } }

        bool _isGanzerTag;
        public bool IsGanzerTag { get { return _isGanzerTag; } set { _isGanzerTag = value; RaisePropertyChanged("IsGanzerTag"); } }

        /// <summary>
        /// Returning the property name marks that property as invalid; any other case defers to the
        /// base result. Name and Color share one rule: either is flagged only when Name is empty
        /// and no Color is set, so a color alone is enough.
        /// </summary>
        protected override string IsPropertyValid(string property)
        {
            switch (property)
            {
                case "Name":
                case "Color":
                    if (String.IsNullOrEmpty(Name))
                    {
                        if (!Color.HasValue)
                            return property;
                    }
                    break;
                // A null or empty KurzText is always reported as invalid.
                case "KurzText":
                    if (String.IsNullOrEmpty(KurzText))
                        return property;
                    break;
            }
            return base.IsPropertyValid(property);
        }

        /// <summary>
        /// Setting DienstType raises notifications for both Typ and DienstType. Reading it casts
        /// Typ without a range check, so any stored int comes back as an enDienstType value.
        /// </summary>
        public enDienstType DienstType { get { return (enDienstType)Typ; } set { Typ = (int)value; RaisePropertyChanged("DienstType"); } }

    }
}
