/*
 * Header control that mirrors its layout for right-to-left cultures and fills both arrow text
 * blocks with the glyph for that direction.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Google.Play.Games.BrandedInstaller.Lib.Views;

public partial class PageHeader : UserControl
{
    private const string RightArrow = "\uE72A";
    private const string LeftArrow = "\uE72B";

    public PageHeader()
    {
        InitializeComponent();

        if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
        {
            FlowDirection = FlowDirection.RightToLeft;
            // Right-to-left cultures get the LeftArrow constant in both text blocks, and others
            // get RightArrow.
            GameNameArrowTextBlock.Text = LeftArrow;
            ApplicationNameArrowTextBlock.Text = LeftArrow;
        }
        else
        {
            GameNameArrowTextBlock.Text = RightArrow;
            ApplicationNameArrowTextBlock.Text = RightArrow;
        }
    }
}
