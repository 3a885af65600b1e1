/*
 * Searches the summary records for the next match after the last one found and reports it by
 * raising Search, with the match's ID in SearchID. Each click saves the start time and keyword
 * back into the search settings, filters the reversed record list by time and keyword, and steps
 * one match forward. After the last match, SearchID becomes Guid.Empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Operation
{
    /// <summary>
    /// サマリーの記録を検索する画面です。検索するたびに、条件に合う次の記録（古い順）を<see cref="SearchID"/>に設定して<see cref="Search"/>を発生させます。
    /// </summary>
    public partial class SummarySearchForm : Form
    {
        /// <summary>
        /// 検索条件。
        /// </summary>
        private SummarySearchConfig _config;

        /// <summary>
        /// 見つかった記録の ID を取得します。見つからなかった場合は<see cref="Guid.Empty"/>です。
        /// </summary>
        public Guid SearchID { get; private set; }

        /// <summary>
        /// 検索したときに発生します。
        /// </summary>
        public event EventHandler<EventArgs> Search;

        /// <summary>
        /// <see cref="SummarySearchForm"/>の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="config">検索条件。</param>
        public SummarySearchForm(SummarySearchConfig config)
        {
            InitializeComponent();

            _config = config;
            startTimePicker.Value = config.StartTimeValue;
            keywordTextBox.Text = config.Keyword;
        }

        /// <summary>
        /// <see cref="Search"/>イベントを発生させます。
        /// </summary>
        protected virtual void OnSearch(EventArgs e)
        {
            if (this.Search != null)
            {
                this.Search(this, e);
            }
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            _config.StartTimeValue = startTimePicker.Value;
            _config.Keyword = keywordTextBox.Text;

            string keyword = _config.Keyword;
            // Records match when their time is at or after the start time and, if a keyword is
            // given, it appears in the group name, content or comment. Null fields count as empty
            // strings, and the comparison is case-sensitive.
            var matches = SummaryManager.Instance.SummaryRecords.Reverse()
                .Where(record => record.Time >= _config.StartTimeValue)
                .Where(record => string.IsNullOrEmpty(keyword)
                    || (record.GroupName ?? string.Empty).Contains(keyword)
                    || (record.Content ?? string.Empty).Contains(keyword)
                    || (record.Comment ?? string.Empty).Contains(keyword))
                .ToList();

            int index = matches.FindIndex(record => record.ID == this.SearchID);
            // FindIndex gives -1 when the last ID is not among the matches, so the first match is
            // taken. With matches A, B, C and SearchID B the result is C; after C it is
            // Guid.Empty, and the next click starts again at A.
            this.SearchID = index + 1 < matches.Count ? matches[index + 1].ID : Guid.Empty;

            OnSearch(EventArgs.Empty);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
