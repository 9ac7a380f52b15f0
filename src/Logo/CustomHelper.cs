/*
 * Builds HTML fragments for Razor views: image tags whose source and alt text are
 * attribute-encoded, and a select list built from a fixed set of options. Each result is wrapped
 * in MvcHtmlString so the view writes it as markup rather than encoding it again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;


namespace Logo
{
    public static class CustomHelper
    {
        /// <summary>
        /// Called statically, without an HtmlHelper; it gives the same output as Img.
        /// </summary>
        public static IHtmlString Image(string src, string alt)
        {
            return new System.Web.Mvc.MvcHtmlString(string.Format("<img src='{0}' alt='{1}' />", HttpUtility.HtmlAttributeEncode(src), HttpUtility.HtmlAttributeEncode(alt)));
        }

        public static IHtmlString Img(this System.Web.Mvc.HtmlHelper helper, string src, string alt)
        {
            return new System.Web.Mvc.MvcHtmlString(string.Format("<img src='{0}' alt='{1}' />", HttpUtility.HtmlAttributeEncode(src), HttpUtility.HtmlAttributeEncode(alt)));
        }

        #region DropDownHelper
        public static IHtmlString DropDown(this System.Web.Mvc.HtmlHelper helper, string src, string alt)
        {
            List<string> items = new List<string>();
            items.Add("Alex");
            items.Add("Sam");
            items.Add("Kim");

            StringBuilder str = new StringBuilder();
            str.Append("<select>");
            foreach (var item in items)
            {
                // Each item is both the option's value and its visible text.
                str.Append("<option value = '" + item + "' > " + item + " </option>");
            }
            str.Append("</select>");

            return new System.Web.Mvc.MvcHtmlString(str.ToString());
        }
        #endregion DropDownHelper
    }
}
