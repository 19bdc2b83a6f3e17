/*
 * A named history whose DataView is built on the first read of Data through the subclass's
 * CreateDataVew and cached after that; setting Data to null makes the next read build a new view.
 */
#region

using System.Data;

#endregion

namespace Pridario.Gengui.History
{
    public abstract class HistoryControler
    {
        private DataView data;

        public abstract DataView CreateDataVew();

        public string Name { get; set; }

        public DataView Data
        {
            get
            {
                if (data == null)
                {
                    data = CreateDataVew();
                }
                return data;
            }
            set { data = value; }
        }
    }
}
