/*
 * Font settings for a plan, where unset values fall back to defaults when they are read.
 */
namespace Pridario.PrsCommon.Data.Plan
{
    public class Style
    {
        private string m_font;
        private int m_fontSize;

        public string Font
        {
            get 
            {
                // Both null and empty give the default font.
                if (m_font == null || m_font == string.Empty)
                {
                    return "Microsoft Sans Serif";
                }
                return m_font;
            }
            set 
            {
                m_font = value;
            }
        }

        public int FontSize
        {
            get 
            {
                // Zero, the unset value, gives size 7, so setting 0 explicitly also reads back as
                // 7. Negative values are returned unchanged.
                if (m_fontSize == 0)
                {
                    return 7;
                }
                return m_fontSize;
            }
            set 
            {
                m_fontSize = value;
            }
        }
    }
}
