/*
 * Builds StartPage entirely in code. The drawer's content is a grid: a dimmed background image
 * holding a centred stack of title, search bar and contact frame, plus hidden category and
 * location menus, with the burger button on top. The drawer itself gets a logo header, a column of
 * navigation buttons and a footer of contact and social links, each wired to a handler method of
 * the class.
 */
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartPage : ContentPage
    {
        #region Variables
        /// <summary>
        /// This drawer becomes the page content; all other views sit inside it.
        /// </summary>
        private SfNavigationDrawer navigationDrawer;
        /// <summary>
        /// Holds three auto-height rows: title, search bar and contact frame.
        /// </summary>
        private Grid CenterGrid;
        private Frame SearchBarFrame;
        private Button BtnCategories;
        private Button BtnLocations;
        /// <summary>
        /// Both menus start invisible and fully transparent, so showing one takes both IsVisible
        /// and Opacity.
        /// </summary>
        private Frame CategoriesMenu;
        private Frame LocationsMenu;
        /// <summary>
        /// Spans both rows at the top left; its top margin is 50 on iOS and 12 on Android.
        /// </summary>
        private SfButton isOpenButton;
        private SfButton generalSearch;
        private SfButton telephoneButton;
        private SfButton privacyButton;
        private SfButton facebookButton;
        private SfButton instagramButton;
        #endregion

        /// <summary>
        /// Builds the whole page in code. The category and location menus share row 0 with the
        /// title and are added after it, so they draw over it. Every button in each menu, including
        /// the "all" entries, gets the same click handler.
        /// </summary>
        private void InitializeComponent()
        {
            navigationDrawer = new SfNavigationDrawer();
            CenterGrid = new Grid();
            SearchBarFrame = new Frame();
            BtnCategories = new Button();
            BtnLocations = new Button();
            CategoriesMenu = new Frame();
            LocationsMenu = new Frame();
            isOpenButton = new SfButton();
            generalSearch = new SfButton();
            telephoneButton = new SfButton();
            privacyButton = new SfButton();
            facebookButton = new SfButton();
            instagramButton = new SfButton();

            // Enable menu drawer
            NavigationPage.SetHasNavigationBar(this, false);
            BackgroundColor = Color.Black;

            // Drawer width
            navigationDrawer.DrawerWidth = 300;
            // Set Custom Drawer Header View and height
            navigationDrawer.DrawerHeaderHeight = 120;
            navigationDrawer.DrawerFooterHeight = 250;

            // Main grid of the drawer content view
            Grid mainGrid = new Grid { RowSpacing = 0 };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Background image with dark overlay; tapping it closes the open menus
            Grid backgroundGrid = new Grid();
            Grid.SetRow(backgroundGrid, 1);
            TapGestureRecognizer pageTap = new TapGestureRecognizer();
            pageTap.Tapped += OnPageTapped;
            backgroundGrid.GestureRecognizers.Add(pageTap);

            backgroundGrid.Children.Add(new Image
            {
                Source = "LornetorStart.jpg",
                Aspect = Aspect.AspectFill,
            });

            backgroundGrid.Children.Add(new BoxView
            {
                Color = Color.Black,
                Opacity = 0.35
            });

            CenterGrid.Padding = 20;
            CenterGrid.RowSpacing = 16;
            CenterGrid.VerticalOptions = LayoutOptions.Center;
            CenterGrid.HorizontalOptions = LayoutOptions.Center;
            CenterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            CenterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            CenterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Row that holds the title text
            StackLayout titleLayoutContainer = new StackLayout
            {
                Spacing = 6,
                Children = {
                    new Label {
                        Text = "Τι ψάχνετε;",
                        TextColor = Color.White,
                        FontSize = 28,
                        FontAttributes = FontAttributes.Bold,
                        HorizontalTextAlignment = TextAlignment.Center
                    },
                    new Label {
                        Text = "Εξερευνήστε επιχειρήσεις στην περιοχή της Ηπείρου",
                        TextColor = Color.White,
                        FontSize = 14,
                        HorizontalTextAlignment = TextAlignment.Center
                    }
                }
            };

            Frame titleLayout = new Frame { Content = titleLayoutContainer, Padding = 24, HasShadow = false, CornerRadius = 10, BackgroundColor = Color.Black, Opacity = 0.55 };
            Grid.SetRow(titleLayout, 0);
            CenterGrid.Children.Add(titleLayout);

            // Search bar
            Grid.SetRow(SearchBarFrame, 1);
            SearchBarFrame.Padding = 0;
            SearchBarFrame.HasShadow = true;
            SearchBarFrame.CornerRadius = 10;
            SearchBarFrame.BackgroundColor = Color.White;
            SearchBarFrame.Margin = new Thickness(0, 12, 0, 0);

            Grid searchGrid = new Grid { Padding = 0, ColumnSpacing = 0 };
            searchGrid.RowSpacing = 0;

            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });


            // View Categories
            Grid.SetColumn(BtnCategories, 0);
            BtnCategories.Text = "Όλες οι Κατηγορίες";
            BtnCategories.TextTransform = TextTransform.None;
            BtnCategories.BackgroundColor = Color.Transparent;
            BtnCategories.TextColor = new Color(0.2, 0.2, 0.2, 1);
            BtnCategories.HeightRequest = 50;
            BtnCategories.Clicked += OnCategoriesClicked;


            searchGrid.Children.Add(BtnCategories);


            //Line divider between categories and locations filters
            BoxView divider = new BoxView
            {
                Color = new Color(0.8980392217636108, 0.8980392217636108, 0.8980392217636108, 1), // #E5E5E5
                WidthRequest = 1,                         // Thin vertical line
                HorizontalOptions = LayoutOptions.Start,
            };
            Grid.SetColumn(divider, 1);
            searchGrid.Children.Add(divider);


            // View Locations

            Grid.SetColumn(BtnLocations, 1);
            BtnLocations.Text = "Όλες οι Τοποθεσίες";
            BtnLocations.TextTransform = TextTransform.None;
            BtnLocations.BackgroundColor = Color.Transparent;
            BtnLocations.TextColor = new Color(0.2, 0.2, 0.2, 1);
            BtnLocations.HeightRequest = 50;
            BtnLocations.Clicked += OnLocationsClicked;

            searchGrid.Children.Add(BtnLocations);



            // Search button
            Button searchButton = new Button();
            Grid.SetColumn(searchButton, 2);
            searchButton.Text = "Αναζήτηση";
            searchButton.TextTransform = TextTransform.None;
            searchButton.Margin = new Thickness(8);
            searchButton.CornerRadius = 8;
            searchButton.HeightRequest = 44;
            searchButton.BackgroundColor = new Color(0.09803921729326248, 0.529411792755127, 0.3294117748737335, 1);
            searchButton.TextColor = Color.White;
            searchButton.Clicked += OnSearchClicked;
            searchGrid.Children.Add(searchButton);


            SearchBarFrame.Content = searchGrid;
            CenterGrid.Children.Add(SearchBarFrame);


            //Mobile numbers

            Frame telephoneGroup = new Frame
            {
                Padding = new Thickness(10, 8),
                Margin = new Thickness(0, 8, 0, 0),
                BackgroundColor = new Color(0, 0, 0.4000000059604645, 0),
                CornerRadius = 12,
                HasShadow = false,

                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(telephoneGroup, 2);

            CenterGrid.Children.Add(telephoneGroup);



            // Categories menu
            Grid.SetRow(CategoriesMenu, 0);
            CategoriesMenu.VerticalOptions = LayoutOptions.End;
            CategoriesMenu.Margin = new Thickness(0, 0, 0, 8);
            CategoriesMenu.IsVisible = false;
            CategoriesMenu.Opacity = 0;
            CategoriesMenu.Padding = new Thickness(0);
            CategoriesMenu.CornerRadius = 6;
            CategoriesMenu.HasShadow = true;
            CategoriesMenu.BackgroundColor = Color.White;

            StackLayout categoriesList = new StackLayout
            {
                Spacing = 0,
            };

            // View Categories
            categoriesList.Children.Add(new Button
            {
                Text = "Όλες οι Κατηγορίες",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.11764705926179886, 0.3921568691730499, 0.8941176533699036, 1),
                TextColor = Color.White,
                CornerRadius = 0,
                HeightRequest = 44,
            });

            categoriesList.Children.Add(new BoxView { HeightRequest = 1, Color = new Color(0.8980392217636108, 0.8980392217636108, 0.8980392217636108, 1) });

            categoriesList.Children.Add(new Button { Text = "ΒΙΟΤΕΧΝΙΚΟ", TextTransform = TextTransform.None,
                     BackgroundColor = Color.White, TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1), CornerRadius = 0, HeightRequest = 40 });
            categoriesList.Children.Add(new BoxView { HeightRequest = 1, Color = new Color(0.9372549057006836, 0.9372549057006836, 0.9372549057006836, 1)});
            categoriesList.Children.Add(new Button { Text = "ΕΜΠΟΡΙΚΟ", TextTransform = TextTransform.None,
                     BackgroundColor = Color.White, TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1), CornerRadius = 0, HeightRequest = 40 });
            categoriesList.Children.Add(new BoxView { HeightRequest = 1, Color = new Color(0.9372549057006836, 0.9372549057006836, 0.9372549057006836, 1)});
            categoriesList.Children.Add(new Button { Text = "ΕΞΑΓΩΓΩΝ", TextTransform = TextTransform.None,
                     BackgroundColor = Color.White, TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1), CornerRadius = 0, HeightRequest = 40 });
            categoriesList.Children.Add(new BoxView { HeightRequest = 1, Color = new Color(0.9372549057006836, 0.9372549057006836, 0.9372549057006836, 1)});
            categoriesList.Children.Add(new Button { Text = "ΜΕΤΑΠΟΙΗΤΙΚΟ", TextTransform = TextTransform.None,
                     BackgroundColor = Color.White, TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1), CornerRadius = 0, HeightRequest = 40 });
            categoriesList.Children.Add(new BoxView { HeightRequest = 1, Color = new Color(0.9372549057006836, 0.9372549057006836, 0.9372549057006836, 1)});
            categoriesList.Children.Add(new Button { Text = "ΤΟΥΡΙΣΤΙΚΟ ΚΑΙ ΜΕΤΑΦΟΡΩΝ", TextTransform = TextTransform.None,
                     BackgroundColor = Color.White, TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1), CornerRadius = 0, HeightRequest = 40 });
            categoriesList.Children.Add(new BoxView { HeightRequest = 1, Color = new Color(0.9372549057006836, 0.9372549057006836, 0.9372549057006836, 1)});
            categoriesList.Children.Add(new Button { Text = "ΥΠΗΡΕΣΙΩΝ", TextTransform = TextTransform.None,
                     BackgroundColor = Color.White, TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1), CornerRadius = 0, HeightRequest = 40 });

            foreach (var child in categoriesList.Children)
            {
                if (child is Button button)
                    button.Clicked += OnCategoryClicked;
            }

            CategoriesMenu.Content = categoriesList;
            CenterGrid.Children.Add(CategoriesMenu);


            // Locations menu
            Grid.SetRow(LocationsMenu, 0);
            LocationsMenu.VerticalOptions = LayoutOptions.End;
            LocationsMenu.Margin = new Thickness(0, 0, 0, 8);
            LocationsMenu.IsVisible = false;
            LocationsMenu.Opacity = 0;
            LocationsMenu.Padding = new Thickness(0);
            LocationsMenu.CornerRadius = 6;
            LocationsMenu.HasShadow = true;
            LocationsMenu.BackgroundColor = Color.White;

            ScrollView locationsScrollView = new ScrollView
            {
                HeightRequest = 340
            };

            StackLayout locationsPanel = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0)
            };

            locationsPanel.Children.Add(new Button
            {
                Text = "Όλες οι Τοποθεσίες",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.11764705926179886, 0.3921568691730499, 0.8941176533699036, 1),
                TextColor = Color.White,
                CornerRadius = 0,
                HeightRequest = 44
            });

            // First Level of toopothesies

            locationsPanel.Children.Add(new Button
            {
                Text = "Βόρεια Τζουμέρκα",
                TextTransform = TextTransform.None,
                HorizontalOptions = LayoutOptions.Start,
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1),
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = Color.White
            });

            locationsPanel.Children.Add(new Button {
                Text = "— ΔΕ Βαθυπέδου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0,
                HeightRequest = 40
            });
            locationsPanel.Children.Add(new Button {
                Text = "— ΔΕ Τζουμέρκων",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0,
                HeightRequest = 40
            });
            locationsPanel.Children.Add(new Button {
                Text = "— ΔΕ Συρράκου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0,
                HeightRequest = 40
            });
            locationsPanel.Children.Add(new Button {
                Text = "— ΔΕ Πραμάντων",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0,
                HeightRequest = 40
            });
            locationsPanel.Children.Add(new Button {
                Text = "— ΔΕ Ματσουκίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0,
                HeightRequest = 40
            });
            locationsPanel.Children.Add(new Button {
                Text = "— ΔΕ Κατσανοχωρίων",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0,
                HeightRequest = 40
            });
            locationsPanel.Children.Add(new Button {
                Text = "— ΔΕ Καλαρρυτών",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0,
                HeightRequest = 40
            });


            locationsPanel.Children.Add(new Button
            {
                Text = "Μέτσοβο",
                TextTransform = TextTransform.None,
                HorizontalOptions = LayoutOptions.Start,
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1),
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = Color.White
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Μετσόβου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0,
                HeightRequest = 40
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Μηλιάς",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Εγνατίας",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });


            locationsPanel.Children.Add(new Button
            {
                Text = "Κόνιτσα",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start
            });

            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Διστράτου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Αετομηλίτσης",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Κόνιτσας",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Μαστοροχωρίων",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Φούρκας",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });


            locationsPanel.Children.Add(new Button
            {
                Text = "Ιωάννινα",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start
            });

            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Νήσου Ιωαννίνων",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Παμβώτιδος",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Περάματος",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Μπιζανίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Ιωαννιτών",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Ανατολής",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });


            locationsPanel.Children.Add(new Button
            {
                Text = "Ζίτσα",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start
            });

            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Εκάλης",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Ευρυμενών",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Ζίτσας",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Μολοσσών",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Πασσαρώνος",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });


            locationsPanel.Children.Add(new Button
            {
                Text = "Ζαγόρι",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start
            });

            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Βοβούσης",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Ανατολικού Ζαγορίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Κεντρικού Ζαγορίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Παπίγκου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Τύμφης",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });


            locationsPanel.Children.Add(new Button
            {
                Text = "Δωδώνη",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start
            });

            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Δωδώνης",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Σελλών",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Λάκκας Σουλίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Αγίου Δημητρίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });


            locationsPanel.Children.Add(new Button
            {
                Text = "Πωγώνι",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start
            });

            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Άνω Καλαμά",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Άνω Πωγωνίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Δελβινακίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Καλπακίου",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Λάβδανης",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });
            locationsPanel.Children.Add(new Button
            {
                Text = "— ΔΕ Πωγωνιανής",
                TextTransform = TextTransform.None,
                BackgroundColor = Color.White,
                TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1),
                CornerRadius = 0
            });

            foreach (var child in locationsPanel.Children)
            {
                if (child is Button button)
                    button.Clicked += OnLocationSelected;
            }

            locationsScrollView.Content = locationsPanel;
            LocationsMenu.Content = locationsScrollView;
            CenterGrid.Children.Add(LocationsMenu);

            backgroundGrid.Children.Add(CenterGrid);
            mainGrid.Children.Add(backgroundGrid);

            // Button that opens the drawer
            Grid.SetRowSpan(isOpenButton, 2);
            isOpenButton.Style = (Style)Application.Current.Resources["IconButtonStyle"];
            isOpenButton.Text = (string)Application.Current.Resources["BurgerMenu"];
            isOpenButton.TextColor = Color.White;
            isOpenButton.HeightRequest = 50;
            isOpenButton.WidthRequest = 50;
            isOpenButton.HorizontalOptions = LayoutOptions.Start;
            isOpenButton.VerticalOptions = LayoutOptions.Start;
            isOpenButton.ShowIcon = true;
            isOpenButton.Clicked += hamburgerButton_Clicked;
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    isOpenButton.Margin = new Thickness(12, 50, 0, 0);
                    break;
                case Device.Android:
                    isOpenButton.Margin = new Thickness(12, 12, 0, 0);
                    break;
            }
            mainGrid.Children.Add(isOpenButton);

            navigationDrawer.ContentView = mainGrid;


            // Create and initialize a header view.
            Grid headerView = new Grid();
            headerView.BackgroundColor = new Color(0.9450980424880981, 0.9450980424880981, 0.9450980424880981, 1);
            if (Device.RuntimePlatform == Device.iOS)
                headerView.Padding = new Thickness(20);
            headerView.Children.Add(new Image
            {
                Source = "logo5.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 10),
                HeightRequest = 100

            });
            navigationDrawer.DrawerHeaderView = headerView;

            // Create and initialize a content view.
            ScrollView drawerContentView = new ScrollView();
            drawerContentView.BackgroundColor = new Color(0.9450980424880981, 0.9450980424880981, 0.9450980424880981, 1);
            StackLayout contentLayout = new StackLayout { Spacing = 10, Padding = new Thickness(20, 10, 20, 10) };

            Button homeButton = new Button
            {
                Text = "Αρχική",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.7882353067398071, 0.6549019813537598, 0.2980392277240753, 1),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                CornerRadius = 8,
                HeightRequest = 40,
            };

            homeButton.Clicked += HomeButton_Clicked;
            contentLayout.Children.Add(homeButton);

            Button discoverButton = new Button
            {
                Text = "Ανακαλύψτε",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.7882353067398071, 0.6549019813537598, 0.2980392277240753, 1),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                CornerRadius = 8,
                HeightRequest = 40,
            };

            discoverButton.Clicked += DiscoverButton_Clicked;
            contentLayout.Children.Add(discoverButton);


            Button projectDescriptionButton = new Button
            {
                Text = "Περιγραφή Έργου",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.7882353067398071, 0.6549019813537598, 0.2980392277240753, 1),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                CornerRadius = 8,
                HeightRequest = 40,
            };

            projectDescriptionButton.Clicked += ProjectDescriptionButton_Clicked;
            contentLayout.Children.Add(projectDescriptionButton);

            Button deltiaTypouButton = new Button
            {
                Text = "Δελτία Τύπου",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.7882353067398071, 0.6549019813537598, 0.2980392277240753, 1),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                CornerRadius = 8,
                HeightRequest = 40,
            };

            deltiaTypouButton.Clicked += DeltiaTypou_Clicked;
            contentLayout.Children.Add(deltiaTypouButton);

            Button epimelitirioButton = new Button
            {
                Text = "Επιμελητήριο",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.7882353067398071, 0.6549019813537598, 0.2980392277240753, 1),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                CornerRadius = 8,
                HeightRequest = 40,
            };

            epimelitirioButton.Clicked += EpimelitirioButton_Clicked;
            contentLayout.Children.Add(epimelitirioButton);

            Button epixeiriseisButton = new Button
            {
                Text = "Επιχειρήσεις",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.7882353067398071, 0.6549019813537598, 0.2980392277240753, 1),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                CornerRadius = 8,
                HeightRequest = 40,
            };

            epixeiriseisButton.Clicked += EpixeiriseisButton_Clicked;
            contentLayout.Children.Add(epixeiriseisButton);

            Button epikoinoniaButton = new Button
            {
                Text = "Επικοινωνία",
                TextTransform = TextTransform.None,
                BackgroundColor = new Color(0.7882353067398071, 0.6549019813537598, 0.2980392277240753, 1),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                CornerRadius = 8,
                HeightRequest = 40,
            };

            epikoinoniaButton.Clicked += EpikoinoniaButton_Clicked;
            contentLayout.Children.Add(epikoinoniaButton);



            drawerContentView.Content = contentLayout;
            navigationDrawer.DrawerContentView = drawerContentView;


            // Bottom footer
            Grid footerGrid = new Grid
            {
                BackgroundColor = new Color(0.95686274766922, 0.95686274766922, 0.9490196108818054, 1), // #F4F3F2
                RowSpacing = 0
            };
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            footerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            footerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            Label searchIcon = new Label
            {
                Style = (Style)Application.Current.Resources["IconLabelStyle"],
                Text = (string)Application.Current.Resources["Search"],
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
            };
            Grid.SetColumn(searchIcon, 0);
            Grid.SetRow(searchIcon, 0);

            generalSearch.Style = (Style)Application.Current.Resources["TransparentButtonStyle"];
            generalSearch.HorizontalOptions = LayoutOptions.Center;
            generalSearch.VerticalOptions = LayoutOptions.Center;
            Grid.SetColumn(generalSearch, 1);
            Grid.SetRow(generalSearch, 0);
            generalSearch.Text = "Αναζήτηση";
            generalSearch.Clicked += generalSearch_Clicked;

            Label telephoneIcon = new Label
            {
                Style = (Style)Application.Current.Resources["IconLabelStyle"],
                Text = (string)Application.Current.Resources["Phone"],
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
            };
            Grid.SetColumn(telephoneIcon, 0);
            Grid.SetRow(telephoneIcon, 1);

            telephoneButton.Style = (Style)Application.Current.Resources["TransparentButtonStyle"];
            telephoneButton.HorizontalOptions = LayoutOptions.Center;
            telephoneButton.VerticalOptions = LayoutOptions.Center;
            Grid.SetColumn(telephoneButton, 1);
            Grid.SetRow(telephoneButton, 1);
            telephoneButton.Text = "2100000000";
            telephoneButton.Clicked += telephoneButton_Clicked;


            Label group = new Label
            {
                Style = (Style)Application.Current.Resources["IconLabelStyle"],
                Text = (string)Application.Current.Resources["Group"],
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
            };
            Grid.SetColumn(group, 0);
            Grid.SetRow(group, 2);

            privacyButton.Style = (Style)Application.Current.Resources["TransparentButtonStyle"];
            privacyButton.HorizontalOptions = LayoutOptions.Start;
            privacyButton.VerticalOptions = LayoutOptions.Center;
            Grid.SetColumn(privacyButton, 1);
            Grid.SetColumnSpan(privacyButton, 2);
            Grid.SetRow(privacyButton, 2);
            privacyButton.Text = "Πολιτική Προστασίας";
            privacyButton.FontSize = 13;
            privacyButton.HorizontalTextAlignment = TextAlignment.Start;
            privacyButton.Clicked += privacy_Clicked;

            facebookButton.Style = (Style)Application.Current.Resources["SocialIconButtonStyle"];
            facebookButton.Text = (string)Application.Current.Resources["FaceBook"];
            facebookButton.HeightRequest = 50;
            facebookButton.WidthRequest = 50;
            facebookButton.HorizontalOptions = LayoutOptions.Start;
            Grid.SetRow(facebookButton, 4);
            Grid.SetColumn(facebookButton, 0);
            facebookButton.Margin = new Thickness(20, 0, 0, 10);
            facebookButton.ShowIcon = true;
            facebookButton.Clicked += facebookButton_Clicked;


            //Youtube

            Image youtubeImage = new Image
            {
                Source = "youtube.png",
                HeightRequest = 50,
                WidthRequest = 50,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 10)
            };
            Grid.SetRow(youtubeImage, 4);
            Grid.SetColumn(youtubeImage, 2);
            TapGestureRecognizer youtubeTap = new TapGestureRecognizer();
            youtubeTap.Tapped += youtubeImage_Tapped;
            youtubeImage.GestureRecognizers.Add(youtubeTap);



            instagramButton.Style = (Style)Application.Current.Resources["SocialIconButtonStyle"];
            instagramButton.Text = (string)Application.Current.Resources["Camera"];
            instagramButton.ShowIcon = true;
            instagramButton.HeightRequest = 50;
            instagramButton.WidthRequest = 50;
            instagramButton.HorizontalOptions = LayoutOptions.End;
            Grid.SetRow(instagramButton, 4);
            Grid.SetColumn(instagramButton, 1);
            instagramButton.Margin = new Thickness(0, 0, 20, 10);
            instagramButton.Clicked += instagramButton_Clicked;

            footerGrid.Children.Add(searchIcon);
            footerGrid.Children.Add(generalSearch);
            footerGrid.Children.Add(telephoneIcon);
            footerGrid.Children.Add(telephoneButton);
            footerGrid.Children.Add(group);
            footerGrid.Children.Add(privacyButton);
            footerGrid.Children.Add(facebookButton);
            footerGrid.Children.Add(youtubeImage);
            footerGrid.Children.Add(instagramButton);

            // Add custom drawer footer view
            navigationDrawer.DrawerFooterView = footerGrid;

            // Show the drawer as the page content
            this.Content = navigationDrawer;
        }
    }
}
