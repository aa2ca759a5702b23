/*
 * Builds the landing page header from an installer tag. A tag with single-game branding yields the
 * branded title and subheader, the game title and a learn-more paragraph whose placeholder becomes
 * a link. A null tag, or one without branding, yields the unbranded title, an empty subheader and
 * no link inlines. Every value is fixed in the constructor.
 */
using Google.Draroro.Shared.V1;
using Google.Play.Games.BrandedInstaller.Lib.Properties;
using Google.Play.Games.Logging;
using Google.Play.Games.WpfUtils.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace Google.Play.Games.BrandedInstaller.Lib.ViewModels
{
    public class PageHeaderViewModel : BindableBase
    {
        private const string LearnMoreUri = "https://store.example/games";
        private const string LearnMoreLinkPlaceholder = "{GPG_LEARN_MORE_LINK}";

        private static readonly Logger _log = Logger.ForEnclosingType();

        public bool IsBranded { get; }
        public string PageHeader { get; }
        public string PageSubheader { get; }
        public string GameTitle { get; }

        /// <summary>
        /// Null for an unbranded header; built only when the tag carries branding.
        /// </summary>
        public List<Inline> BrandedInstallerLearnMoreInlines { get; }

        public PageHeaderViewModel(BattlestarBrandedInstallerTag tag)
        {
            var branding = tag?.SingleGameBranding;
            IsBranded = branding != null;
            PageHeader = IsBranded ? Resources.PageTitleWithBranding : Resources.PageTitleNoBranding;
            PageSubheader = IsBranded ? Resources.PageSubheaderWithBranding : "";
            GameTitle = branding?.Title;

            if(IsBranded)
            {
                BrandedInstallerLearnMoreInlines = new List<Inline>();
                // The capturing group keeps "{GPG_LEARN_MORE_LINK}" as its own part so it can be
                // replaced by a Hyperlink; every other part, including any other {Word}
                // placeholder, stays plain text.
                foreach (var part in Regex.Split(Resources.GameBrandedInstallerLearnMoreText, @"({\w+})"))
                {
                    switch (part)
                    {
                        // Insert an inline hyperlink box for each area requiring hypertext
                        case LearnMoreLinkPlaceholder:
                            var learnMoreHyperlink = new Hyperlink { NavigateUri = new Uri(LearnMoreUri) };
                            learnMoreHyperlink.Inlines.Add(Resources.GooglePlayGamesLearnMoreHyperlinkText);
                            learnMoreHyperlink.RequestNavigate += HyperlinkRequestNavigate;
                            BrandedInstallerLearnMoreInlines.Add(learnMoreHyperlink);
                            break;
                        default:
                            // Insert plain text
                            BrandedInstallerLearnMoreInlines.Add(new Run(part));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the event handled and opens the URL with Process.Start. A failure is logged as an
        /// error and not rethrown, so a failed link click does not escape this handler.
        /// </summary>
        private void HyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            e.Handled = true;
            try
            {
                Process.Start(e.Uri.ToString());
            }
            catch (Exception exception)
            {
                _log.Error($"Error in hyperlink navigation [{exception}]; Url={e.Uri}");
            }
        }
    }
}
