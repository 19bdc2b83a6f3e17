/*
 * A notifying pair of an integer Wert and its display Text.
 */
using System.Windows;

namespace personalplaner.business.stamm
{
    public class OptionValue : ItemBase
    {
        int _wert;
        public int Wert { get { return _wert; } set { _wert = value; RaisePropertyChanged("Wert"); } }
        string _text;
        public string Text { get { return _text; } set { _text = value; RaisePropertyChanged("Text"); } }
    }
}
