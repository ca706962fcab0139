/*
 * Pages a PagedDataSource with first, previous, next and last buttons, keeping the zero-based
 * current page and the page count in ViewState so both survive postbacks. The host assigns
 * DataSource before binding, which records the page count, pulls the current page back into range
 * and points the source at that page. A button command moves the page and raises PageChanged, so
 * the host can assign DataSource again and rebind; at pre-render the buttons at either end are
 * disabled and the label shows the page one-based.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Portal.Controls
{
    /// <summary>
    /// 分页控件
    /// </summary>
    public class PageControl : System.Web.UI.UserControl
    {
        protected LinkButton FirstButton;
        protected LinkButton PrevButton;
        protected LinkButton NextButton;
        protected LinkButton LastButton;
        protected Label PageLabel;

        public event PageChangedDelegate PageChanged;

        /// <summary>
        /// 当前页（从 0 开始），回发后保留
        /// </summary>
        private int CurrentPage
        {
            get { return ViewState["CurrentPage"] == null ? 0 : (int)ViewState["CurrentPage"]; }
            set { ViewState["CurrentPage"] = value; }
        }

        private int PageCount
        {
            get { return ViewState["PageCount"] == null ? 1 : (int)ViewState["PageCount"]; }
            set { ViewState["PageCount"] = value; }
        }

        /// <summary>
        /// 设置数据源的当前页
        /// </summary>
        public PagedDataSource DataSource
        {
            set
            {
                // A source with no pages still counts as one, so PageCount - 1 never drops below 0
                // in the clamps.
                PageCount = Math.Max(1, value.PageCount);
                // Example: on the last of 2 pages (index 1), a delete that leaves 1 page gives
                // Math.Min(1, 0) = 0, so the pager never points past the end.
                CurrentPage = Math.Min(CurrentPage, PageCount - 1);
                value.CurrentPageIndex = CurrentPage;
            }
        }

        protected void Page_Command(object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "First": CurrentPage = 0; break;
                case "Prev": CurrentPage = Math.Max(0, CurrentPage - 1); break;
                case "Next": CurrentPage = Math.Min(PageCount - 1, CurrentPage + 1); break;
                // Any command name other than First, Prev and Next jumps to the last page.
                default: CurrentPage = PageCount - 1; break;
            }
            if (PageChanged != null)
            {
                PageChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // With a single page, index 0 is both first and last, so all four buttons are
            // disabled.
            FirstButton.Enabled = PrevButton.Enabled = CurrentPage > 0;
            NextButton.Enabled = LastButton.Enabled = CurrentPage < PageCount - 1;
            PageLabel.Text = "第 " + (CurrentPage + 1) + " 页 / 共 " + PageCount + " 页";
        }
    }
}
