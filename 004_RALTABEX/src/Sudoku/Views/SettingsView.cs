/*
 * Builds the settings page in code. The page has a title bar whose back tap is bound to
 * GoBackCommand, then a scrollable list of category headers and tappable lines. Each line is an
 * icon, a headline and a description, tied to a bound command. Styles are first created in the
 * list's own resource dictionary and then looked up by key as the lines are made. Texts come from
 * the translation markup extension, and all bindings are by property name against the page's
 * binding context.
 */
using System;
using System.Collections.Generic;
using FFImageLoading.Svg.Forms;
using RALTABEX.Sudoku.Core.Controls;
using RALTABEX.Sudoku.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Sudoku.Views
{
    public class SettingsView : SudokuContentPageBase
    {
        /// <summary>
        /// The picker is kept hidden and placed inside the theme line. The same picker object is
        /// also that line's command parameter for ShowPickerCommand.
        /// </summary>
        private Picker _themePicker;

        #region Initialization
        public SettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// AddResources fills contentLayout.Resources before any line is made, because CreateLine
        /// and CreateCategoryLabel read their styles from it by key. The share line is bound to
        /// CanShowMoreGames, like the more-games line and both separators, so they all hide
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            // Title bar
            var backFrame = new Frame();
            backFrame.SetDynamicResource(VisualElement.StyleProperty, "TitleBarFrame");
            var backTap = new TapGestureRecognizer();
            backTap.SetBinding(TapGestureRecognizer.CommandProperty, "GoBackCommand");
            backFrame.GestureRecognizers.Add(backTap);

            var titleLabel = new Label();
            titleLabel.SetDynamicResource(VisualElement.StyleProperty, "TitleBarLabel");
            titleLabel.Text = Translate("Settings");

            var titleBar = new StackLayout();
            titleBar.SetDynamicResource(VisualElement.StyleProperty, "TitleBarStackLayout");
            titleBar.Children.Add(backFrame);
            titleBar.Children.Add(titleLabel);

            // Settings list
            var contentLayout = new StackLayout
            {
                Padding = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            AddResources(contentLayout.Resources);
            var resources = contentLayout.Resources;

            contentLayout.Children.Add(CreateCategoryLabel(resources, "Display"));

            _themePicker = new Picker
            {
                Title = Translate("Theme"),
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.Start,
                IsVisible = false
            };
            _themePicker.SetBinding(Picker.ItemsSourceProperty, "Themes");
            _themePicker.SetBinding(Picker.SelectedItemProperty, "SelectedTheme");
            _themePicker.TextColor = Color.White;
            _themePicker.TitleColor = Color.White;

            contentLayout.Children.Add(CreateLine(resources, "ShowPickerCommand", _themePicker,
                "palette_white.svg", "ColorTheme", "ChooseColorTheme", _themePicker));

            contentLayout.Children.Add(CreateCategoryLabel(resources, "About"));

            contentLayout.Children.Add(CreateLine(resources, "ShowPrivacyPoliciesCommand", null,
                "filled_lock.svg", "PrivacyPolicy", "PrivacyPolicyDescription"));

            contentLayout.Children.Add(CreateSeparator());

            var shareLine = CreateLine(resources, "ShareCommand", null,
                "share_white.svg", "ShareApp", "ShareAppDescription");
            shareLine.SetBinding(VisualElement.IsVisibleProperty, "CanShowMoreGames");
            contentLayout.Children.Add(shareLine);

            contentLayout.Children.Add(CreateSeparator());

            var moreGamesLine = CreateLine(resources, "ShowOtherGamesCommand", null,
                "game_controller_outline_white.svg", "MoreGames", "MoreGamesDescription");
            moreGamesLine.SetBinding(VisualElement.IsVisibleProperty, "CanShowMoreGames");
            contentLayout.Children.Add(moreGamesLine);

            var scrollView = new ScrollView { Content = contentLayout };

            var rootLayout = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand };
            rootLayout.SetDynamicResource(View.MarginProperty, "SafeAreaInsets");
            rootLayout.Children.Add(titleBar);
            rootLayout.Children.Add(scrollView);

            var background = new PancakeView();
            background.SetDynamicResource(VisualElement.StyleProperty, "PageBackgroundPancakeView");
            background.Content = rootLayout;

            Content = background;
        }

        private static void AddResources(ResourceDictionary resources)
        {
            var categoryStyle = new Style(typeof(Label));
            categoryStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#48e891") });
            categoryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(20, 20, 0, 0) });
            categoryStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            // CreateCategoryLabel and CreateLine look up these keys, so renaming a key here
            // requires renaming it there too.
            resources.Add("CategoryStyle", categoryStyle);

            var headlineStyle = new Style(typeof(Label));
            headlineStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
            headlineStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            resources.Add("HeadlineLabel", headlineStyle);

            var descriptionStyle = new Style(typeof(Label));
            descriptionStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.LightGray });
            descriptionStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            resources.Add("DescriptionLabel", descriptionStyle);

            var lineStyle = new Style(typeof(StackLayout));
            lineStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(20, 0, 20, 0) });
            lineStyle.Setters.Add(new Setter { Property = StackLayout.OrientationProperty, Value = StackOrientation.Horizontal });
            lineStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            resources.Add("Line", lineStyle);

            var innerStyle = new Style(typeof(StackLayout));
            innerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(20, 0, 0, 0) });
            innerStyle.Setters.Add(new Setter { Property = StackLayout.OrientationProperty, Value = StackOrientation.Vertical });
            resources.Add("InnerStackLayout", innerStyle);

            var imageStyle = new Style(typeof(SvgCachedImage));
            imageStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 35d });
            imageStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 35d });
            imageStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            imageStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            // This style has no key, so it applies implicitly to every SvgCachedImage inside
            // contentLayout, making each line's icon 35 by 35.
            resources.Add(imageStyle);

            var boxViewStyle = new Style(typeof(BoxView));
            boxViewStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 10, 0, 10) });
            // This style is also implicit: each BoxView separator in the list gets a margin of 10
            // above and below.
            resources.Add(boxViewStyle);
        }

        private static Label CreateCategoryLabel(ResourceDictionary resources, string textKey)
        {
            return new Label
            {
                Style = (Style)resources["CategoryStyle"],
                Text = Translate(textKey)
            };
        }

        private static StackLayout CreateLine(ResourceDictionary resources, string commandPath, object commandParameter,
            string imageName, string headlineKey, string descriptionKey, View extraView = null)
        {
            // The tap is on the whole line, so touching the icon or either label runs the command.
            var line = new StackLayout { Style = (Style)resources["Line"] };

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            if (commandParameter != null)
            {
                tap.CommandParameter = commandParameter;
            }
            line.GestureRecognizers.Add(tap);

            var image = new SvgCachedImage();
            // The image name is appended to an embedded-resource path, so each icon has to be an
            // SVG embedded under RALTABEX.Sudoku.Resources.Images.
            image.SetValue(SvgCachedImage.SourceProperty,
                new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://RALTABEX.Sudoku.Resources.Images." + imageName));
            line.Children.Add(image);

            var inner = new StackLayout { Style = (Style)resources["InnerStackLayout"] };
            inner.Children.Add(new Label
            {
                Style = (Style)resources["HeadlineLabel"],
                Text = Translate(headlineKey)
            });
            inner.Children.Add(new Label
            {
                Style = (Style)resources["DescriptionLabel"],
                Text = Translate(descriptionKey)
            });
            // The extra view goes below the description; on the theme line, that is the theme
            // picker.
            if (extraView != null)
            {
                inner.Children.Add(extraView);
            }
            line.Children.Add(inner);

            return line;
        }

        private static BoxView CreateSeparator()
        {
            var separator = new BoxView();
            // The separators are bound to the same flag as the share and more-games lines, so they
            // disappear with them.
            separator.SetBinding(VisualElement.IsVisibleProperty, "CanShowMoreGames");
            // The look comes from whichever style defines the Separator class; only the margin
            // comes from the implicit BoxView style above.
            separator.StyleClass = new List<string> { "Separator" };
            return separator;
        }

        private static string Translate(string key)
        {
            // Calls the TranslateExtension markup extension directly, with a null service
            // provider, to get the text for a key while the page is built.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }
        #endregion
    }
}
