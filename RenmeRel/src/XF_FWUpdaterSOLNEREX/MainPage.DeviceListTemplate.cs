/*
 * Builds the view cell shown for each row of the device list and resolves the shared styles and
 * converters it needs, looking in the page's resources first and then the application's. Each row
 * is a four-column grid with a highlight background for the selected row, the device name, the
 * firmware version, a status area, a result lamp, and an overlay that catches mouse clicks. Every
 * binding path is resolved against the row's own item. The exceptions are the click commands,
 * which are read from the binding context of the page element named home_view.
 */
using Xamarin.Forms;
using XF_FWUpdaterSOLNEREX.CustomControls;

namespace XF_FWUpdaterSOLNEREX
{
    public partial class MainPage : ContentPage
    {
        #region device list item template

        /*裝置清單每一列的樣板*/
        private ViewCell LoadDataTemplate()
        {
            ViewCell cell = new ViewCell();

            // All four resources are looked up once per cell before any control is built. A key
            // that is missing or holds the wrong type yields null here rather than throwing.
            Style gridTextStyle = getStaticResource<Style>("GridTextStyle");
            IValueConverter boolInverter = getStaticResource<IValueConverter>("boolInverter");
            IMultiValueConverter waitbarVisibleConverter = getStaticResource<IMultiValueConverter>("waitbarVisibleConverter");
            IMultiValueConverter waitbarTextConverter = getStaticResource<IMultiValueConverter>("waitbarTextConverter");

            // The row's background is set by the two IsSelected triggers below, so this light grey
            // only shows until one of them applies.
            Grid grid_Item = new Grid
            {
                BackgroundColor = Color.LightGray,
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                Margin = new Thickness(0, 0, 0, 0)
            };

            //選取時的背景顏色
            DataTrigger selectedTrigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding("IsSelected"),
                Value = "True"
            };
            selectedTrigger.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = Color.FromHex("#2C8EBB")
            });
            grid_Item.Triggers.Add(selectedTrigger);

            // This trigger pairs with the one above so that the highlight is cleared again when a
            // row is deselected.
            DataTrigger unselectedTrigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding("IsSelected"),
                Value = "False"
            };
            unselectedTrigger.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = Color.Transparent
            });
            grid_Item.Triggers.Add(unselectedTrigger);

            // The star weights 2:2:3:1 split the row width proportionally. In a 400-unit-wide row,
            // for example, the columns get 100, 100, 150 and 50, and the status column is the
            // widest.
            grid_Item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid_Item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid_Item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            grid_Item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            //格線
            for (int column = 0; column < 4; column++)
            {
                // Each column gets its own Box, drawn with a transparent fill and a 1-unit white
                // line to act as a grid line. These boxes are added before any content, so the
                // labels and controls added later draw on top of them.
                PrisaRa.Box box = new PrisaRa.Box
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetColumn(box, column);
                box.SetValue(PrisaRa.Box.BackColorProperty, Color.Transparent);
                box.SetValue(PrisaRa.Box.LineHeightProperty, 1f);
                box.SetValue(PrisaRa.Box.LineColorProperty, Color.White);
                grid_Item.Children.Add(box);
            }

            //裝置名稱
            Label lbl_Name = new Label();
            Grid.SetColumn(lbl_Name, 0);
            lbl_Name.SetBinding(Label.TextProperty, new Binding("Name"));
            lbl_Name.Style = gridTextStyle;
            grid_Item.Children.Add(lbl_Name);

            //韌體版本
            Label lbl_FWVer = new Label();
            Grid.SetColumn(lbl_FWVer, 1);
            lbl_FWVer.SetBinding(Label.TextProperty, new Binding("FWVerString"));
            lbl_FWVer.Style = gridTextStyle;
            grid_Item.Children.Add(lbl_FWVer);

            //狀態與進度條
            Grid grid_Status = new Grid
            {
                Margin = new Thickness(0, 0),
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            // The status area is a nested grid. Its star column holds the status text and its auto
            // column takes only the width the download button needs.
            Grid.SetColumn(grid_Status, 2);
            grid_Status.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid_Status.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            Label lbl_Status = new Label();
            Grid.SetColumn(lbl_Status, 0);
            lbl_Status.Margin = new Thickness(0);
            lbl_Status.Style = gridTextStyle;
            lbl_Status.SetBinding(Label.TextProperty, new Binding("StatusString"));
            // The plain status text is visible only while the row's wait bar is not enabled,
            // because IsEnabled is passed through the inverting converter.
            lbl_Status.SetBinding(VisualElement.IsVisibleProperty, new Binding("waitbar.IsEnabled", converter: boolInverter));
            grid_Status.Children.Add(lbl_Status);

            PrisaRa.MultiState btn_Download = new PrisaRa.MultiState();
            Grid.SetColumn(btn_Download, 1);
            btn_Download.SetValue(PrisaRa.MultiStateBase.ImageKeyProperty, "download_btn.png");
            btn_Download.SetValue(PrisaRa.MultiStateBase.StatesProperty, 1);
            btn_Download.SetValue(PrisaRa.MultiStateBase.CurrStateProperty, 0);
            btn_Download.Margin = new Thickness(3, 0);
            btn_Download.StretchMode = PrisaRa.StretchMode.Uniform;
            // The tap handler is attached to every cell the template creates. Whether the button
            // shows for a given row depends only on that item's ShowDownload value.
            btn_Download.GestureDetected += MLT_download_gesture_detected;
            btn_Download.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowDownload"));
            grid_Status.Children.Add(btn_Download);

            // The marquee and slider stacks both span the status text column and the button
            // column. They overlap, and the two visibility bindings are meant to keep only one of
            // them on screen.
            StackLayout stack_Marquee = new StackLayout
            {
                Margin = new Thickness(2),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(stack_Marquee, 0);
            Grid.SetColumnSpan(stack_Marquee, 2);
            // The visibility converter receives IsEnabled and IsMarquee in that order. The slider
            // stack below uses the same converter with IsMarquee inverted, so the two stacks react
            // in opposite ways to the same marquee flag.
            MultiBinding marqueeVisible = new MultiBinding { Converter = waitbarVisibleConverter };
            marqueeVisible.Bindings.Add(new Binding("waitbar.IsEnabled"));
            marqueeVisible.Bindings.Add(new Binding("waitbar.IsMarquee"));
            stack_Marquee.SetBinding(VisualElement.IsVisibleProperty, marqueeVisible);

            PrisaRa.IndeterminateProgressBar prog_Marquee = new PrisaRa.IndeterminateProgressBar
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // These two values set the timing interval and the step size the indeterminate bar
            // uses for its animation.
            prog_Marquee.IncreaseProgressTime = 100;
            prog_Marquee.IncreaseProgressValue = 0.03f;
            prog_Marquee.SetValue(PrisaRa.IndeterminateProgressBar.BackColorProperty, Color.DarkGray);
            prog_Marquee.SetValue(PrisaRa.IndeterminateProgressBar.ProgressColorProperty, Color.Gray);
            prog_Marquee.SetBinding(VisualElement.IsVisibleProperty, new Binding("waitbar.IsMarquee"));
            // Animation is tied to the same flag as visibility, so the bar animates only while it
            // is displayed in marquee mode.
            prog_Marquee.SetBinding(PrisaRa.IndeterminateProgressBar.IsAnimatingProperty, new Binding("waitbar.IsMarquee"));
            prog_Marquee.ProgBarStyle = PrisaRa.IndeterminateProgBarStyle.HorizontalProgress;
            stack_Marquee.Children.Add(prog_Marquee);
            grid_Status.Children.Add(stack_Marquee);

            StackLayout stack_Slider = new StackLayout
            {
                Margin = new Thickness(2),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(stack_Slider, 0);
            Grid.SetColumnSpan(stack_Slider, 2);
            MultiBinding sliderVisible = new MultiBinding { Converter = waitbarVisibleConverter };
            sliderVisible.Bindings.Add(new Binding("waitbar.IsEnabled"));
            sliderVisible.Bindings.Add(new Binding("waitbar.IsMarquee", converter: boolInverter));
            stack_Slider.SetBinding(VisualElement.IsVisibleProperty, sliderVisible);

            PrisaRa.FullSlider slider_Progress = new PrisaRa.FullSlider
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The slider range is fixed at 0 to 100, so waitbar.Value is expected to be a value in
            // that same scale.
            slider_Progress.SetValue(PrisaRa.FullSlider.MinValueProperty, 0f);
            slider_Progress.SetValue(PrisaRa.FullSlider.MaxValueProperty, 100f);
            slider_Progress.SetBinding(VisualElement.IsVisibleProperty, new Binding("waitbar.IsMarquee", converter: boolInverter));
            slider_Progress.SetValue(PrisaRa.FullSlider.SliderBorderColorProperty, Color.Black);
            slider_Progress.SetValue(PrisaRa.FullSlider.SliderFullColorProperty, Color.Gray);
            slider_Progress.HasBackground = true;
            slider_Progress.SetValue(PrisaRa.FullSlider.SliderBackColorProperty, Color.LightGray);
            // The slider is a read-out only: its value comes from waitbar.Value and is redrawn
            // whenever that value changes.
            slider_Progress.SetBinding(PrisaRa.FullSlider.ValueProperty, new Binding("waitbar.Value"));
            stack_Slider.Children.Add(slider_Progress);
            grid_Status.Children.Add(stack_Slider);

            // This label is added after both progress stacks so that it draws on top of them. The
            // 6-unit left margin keeps the text clear of the bar's edge.
            Label lbl_Waitbar = new Label();
            Grid.SetColumn(lbl_Waitbar, 0);
            Grid.SetColumnSpan(lbl_Waitbar, 2);
            lbl_Waitbar.Margin = new Thickness(6, 0, 0, 0);
            lbl_Waitbar.SetBinding(VisualElement.IsVisibleProperty, new Binding("waitbar.IsEnabled"));
            lbl_Waitbar.Style = gridTextStyle;
            lbl_Waitbar.FontSize = 12;
            // The text converter receives five values in this order: current phase, total phase,
            // the wait-bar flag, current connection and total connection. Any change to this order
            // must match the converter's expectations.
            MultiBinding waitbarText = new MultiBinding { Converter = waitbarTextConverter };
            waitbarText.Bindings.Add(new Binding("waitbar.CurrPhase"));
            waitbarText.Bindings.Add(new Binding("waitbar.TotPhase"));
            waitbarText.Bindings.Add(new Binding("waitbar.IsWaitBar"));
            waitbarText.Bindings.Add(new Binding("waitbar.CurrConn"));
            waitbarText.Bindings.Add(new Binding("waitbar.TotConn"));
            lbl_Waitbar.SetBinding(Label.TextProperty, waitbarText);
            grid_Status.Children.Add(lbl_Waitbar);

            grid_Item.Children.Add(grid_Status);

            //測試結果燈號
            MultiStateExt led_Result = new MultiStateExt
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 20
            };
            Grid.SetColumn(led_Result, 3);
            led_Result.SetValue(PrisaRa.MultiStateBase.BackColorProperty, Color.Transparent);
            led_Result.StretchMode = PrisaRa.StretchMode.Uniform;
            led_Result.SetValue(PrisaRa.MultiStateBase.ImageKeyProperty, "test_result.png");
            led_Result.SetValue(PrisaRa.MultiStateBase.StatesProperty, 4);
            led_Result.SetBinding(PrisaRa.MultiStateBase.CurrStateProperty, new Binding("LedStatus"));
            grid_Item.Children.Add(led_Result);

            //滑鼠左右鍵點擊
            CustomView view_Click = new CustomView();
            Grid.SetColumn(view_Click, 0);
            Grid.SetColumnSpan(view_Click, 4);
            view_Click.MouseOverBackgroundColor = Color.Transparent;
            view_Click.IsEnabled = true;
            // The row's own binding context is the device item, so the commands are taken from the
            // home_view element's BindingContext instead. Passing "." as the parameter hands the
            // clicked device item to the command.
            view_Click.SetBinding(CustomView.RightMouseClickCommandProperty,
                new Binding("BindingContext.GridDevice_RightClickedCommand", source: this.FindByName<Element>("home_view")));
            view_Click.SetBinding(CustomView.RightMouseClickCommandParamProperty, new Binding("."));
            view_Click.SetBinding(CustomView.LeftMouseClickCommandProperty,
                new Binding("BindingContext.GridDevice_LeftClickedCommand", source: this.FindByName<Element>("home_view")));
            view_Click.SetBinding(CustomView.LeftMouseClickCommandParamProperty, new Binding("."));
            view_Click.HorizontalOptions = LayoutOptions.FillAndExpand;
            view_Click.VerticalOptions = LayoutOptions.FillAndExpand;
            grid_Item.Children.Add(view_Click);

            // The fully assembled grid becomes the cell's view, and each call to this method
            // returns a new, independent set of controls.
            cell.View = grid_Item;
            return cell;
        }

        /*依鍵值取得頁面或應用程式的資源*/
        private T getStaticResource<T>(string key) where T : class
        {
            // The page's own dictionary is checked first. If the key exists there but holds
            // another type, the cast yields null and the application resources are not consulted.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value as T;

            // The application-wide resources are the fallback, reached only when the page has no
            // entry for the key.
            if (Application.Current != null && Application.Current.Resources != null &&
                Application.Current.Resources.TryGetValue(key, out value))
                return value as T;

            return null;
        }

        #endregion
    }
}
