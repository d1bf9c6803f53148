// Stands in for SpreadsheetLight's cell style classes (SLStyle, SLBorder, SLBorderProperties,
// SLFill): only the borders and the solid fill that part 005 sets.
using Color = System.Drawing.Color;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SpreadsheetLight
{
    public class SLStyle
    {
        public SLBorder Border = new SLBorder();
        public SLFill Fill = new SLFill();

        internal SLStyle Clone()
        {
            SLStyle s = new SLStyle();
            s.Border.LeftBorder.style = Border.LeftBorder.style;
            s.Border.RightBorder.style = Border.RightBorder.style;
            s.Border.TopBorder.style = Border.TopBorder.style;
            s.Border.BottomBorder.style = Border.BottomBorder.style;
            s.Fill.pattern = Fill.pattern;
            s.Fill.foreground = Fill.foreground;
            return s;
        }

        /// <summary>Same key = same cell format in the workbook's style sheet.</summary>
        internal string Key
        {
            get
            {
                return Border.LeftBorder.style + "|" + Border.RightBorder.style + "|" + Border.TopBorder.style + "|"
                    + Border.BottomBorder.style + "|" + Fill.pattern + "|" + (Fill.foreground == null ? "" : Fill.foreground.Value.ToArgb().ToString("X8"));
            }
        }
    }

    public class SLBorder
    {
        public SLBorderProperties LeftBorder = new SLBorderProperties();
        public SLBorderProperties RightBorder = new SLBorderProperties();
        public SLBorderProperties TopBorder = new SLBorderProperties();
        public SLBorderProperties BottomBorder = new SLBorderProperties();
    }

    /// <summary>
    /// Only the line style is kept here. SpreadsheetLight's SLBorderProperties also carries a
    /// border colour, so no border colour is ever written.
    /// </summary>
    public class SLBorderProperties
    {
        internal BorderStyleValues? style;

        public BorderStyleValues BorderStyle
        {
            get { return style ?? BorderStyleValues.None; }
            set { style = value; }
        }
    }

    /// <summary>
    /// Only the pattern type and foreground colour exist here. SpreadsheetLight's SLFill also
    /// offers background colours and gradient fills.
    /// </summary>
    public class SLFill
    {
        internal PatternValues? pattern;
        internal Color? foreground;

        public void SetPatternType(PatternValues patternType)
        {
            pattern = patternType;
        }

        public void SetPatternForegroundColor(Color color)
        {
            foreground = color;
        }
    }
}
