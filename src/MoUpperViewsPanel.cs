/*
 * Lays out up to six child views side by side, choosing which ones by the tab the UI state shows.
 * The music tab uses the genres, artists and albums views, the video tab one categories view, and
 * the dirs tab a root and a sub directories view. Until init supplies the business logic, layout
 * returns an empty size. After that, changes to the four width properties or to the UI state's
 * ViewsVisibility invalidate measure. MeasureOverride finds the children by Tag, computes one
 * rectangle per view in layout and measures the active tab's children. ArrangeOverride recomputes
 * the rectangles if the final size differs, then collapses every child whose rectangle is empty.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MOP;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;


namespace CytaRo
{
  public class MoUpperViewsPanel : Panel
  {
    #region properties

    /// <summary>
    /// Width given to each text-only view when computing the ideal width, 210 by default. Like the
    /// other three width properties, any change re-runs measure through layoutInfoChanged.
    /// </summary>
    public static readonly DependencyProperty TextViewWidthProperty =
        DependencyProperty.Register(
            "TextViewWidth",
            typeof(double),
            typeof(MoUpperViewsPanel),
            new UIPropertyMetadata(210.0, layoutInfoChanged));

    /// <summary>
    /// Width of one cover column in an image view. Together with CoverExtra it is also the height
    /// used when the available height is infinite.
    /// </summary>
    public static readonly DependencyProperty CoverWidthProperty =
      DependencyProperty.Register(
      "CoverWidth",
      typeof(double),
      typeof(MoUpperViewsPanel),
      new UIPropertyMetadata(124.0, layoutInfoChanged));

    /// <summary>
    /// Width added once per image view on top of its whole cover columns.
    /// </summary>
    public static readonly DependencyProperty CoverExtraProperty =
      DependencyProperty.Register(
      "CoverExtra",
      typeof(double),
      typeof(MoUpperViewsPanel),
      new UIPropertyMetadata(25.0, layoutInfoChanged));

    /// <summary>
    /// Gap between two adjacent visible views; there are nrVisibleViews - 1 of them on the music
    /// tab and one on the dirs tab.
    /// </summary>
    public static readonly DependencyProperty SeparatorWidthProperty =
      DependencyProperty.Register(
      "SeparatorWidth",
      typeof(double),
      typeof(MoUpperViewsPanel),
      new UIPropertyMetadata(8.0, layoutInfoChanged));

    #endregion // properties


    public MoUpperViewsPanel()
    {
    }

    /// <summary>
    /// Set by init; while it is null, layout lays out nothing and returns an empty size.
    /// </summary>
    protected IMoTabBusinessLogic businessLogic = null;

    /// <summary>
    /// Children found by their Tag strings in setChildren; each stays null until a child with the
    /// matching tag is seen.
    /// </summary>
    protected FrameworkElement genresPanel      = null;
    protected FrameworkElement artistsPanel     = null;
    protected FrameworkElement albumsPanel      = null;
    protected FrameworkElement rootDirsPanel    = null;
    protected FrameworkElement subDirsPanel     = null;
    protected FrameworkElement maeCategoriesPanel = null;

    /// <summary>
    /// Rectangles written by layout and read by Measure and Arrange. layout zeroes them all first,
    /// so views that don't belong to the active tab stay empty and are collapsed at arrange.
    /// </summary>
    protected Rect genresPanelRect = new Rect();
    protected Rect artistsPanelRect = new Rect();
    protected Rect albumsPanelRect = new Rect();
    protected Rect rootDirsPanelRect = new Rect();
    protected Rect subDirsPanelRect = new Rect();
    protected Rect maeCategoriesPanelRect = new Rect();

    /// <summary>
    /// Available size of the last measure that got past the business logic check;
    /// ArrangeOverrideImpl compares it with the final size to decide whether the rectangles must be
    /// recomputed.
    /// </summary>
    protected Size measuredSize = new Size(0, 0);

    public void init( IMoTabBusinessLogic businessLogic )
    {
      this.businessLogic = businessLogic;

      {
        // Re-measures when the UI state reports a ViewsVisibility change; see
        // UIState_PropertyChanged.
        businessLogic.getViewModel().UIState.PropertyChanged += UIState_PropertyChanged;
      }
    }

    /// <summary>
    /// In the designer there is no business logic, so the view model is taken from the DataContext
    /// instead.
    /// </summary>
    private MoTabViewModel getViewModel()
    {
      if ( DesignerProperties.GetIsInDesignMode( this ) )
        return (MoTabViewModel)this.DataContext;

      return businessLogic.getViewModel();
    }

    #region properties

    public double TextViewWidth
    {
      get { return (double)GetValue( TextViewWidthProperty ); }
      set { SetValue( TextViewWidthProperty, value ); }
    }

    public double CoverWidth
    {
      get { return (double)GetValue( CoverWidthProperty ); }
      set { SetValue( CoverWidthProperty, value ); }
    }

    public double CoverExtra
    {
      get { return (double)GetValue( CoverExtraProperty ); }
      set { SetValue( CoverExtraProperty, value ); }
    }

    public double SeparatorWidth
    {
      get { return (double)GetValue( SeparatorWidthProperty ); }
      set { SetValue( SeparatorWidthProperty, value ); }
    }

    #endregion // properties

    /// <summary>
    /// Shared change callback of all four width properties; it forwards to the instance so a new
    /// measure pass runs.
    /// </summary>
    protected static void layoutInfoChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      MoUpperViewsPanel panel = (MoUpperViewsPanel)d;
      panel.layoutInfoChanged();
    }

    protected void layoutInfoChanged()
    {
      InvalidateMeasure();
    }

    protected void UIState_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      // Only a ViewsVisibility change affects layout; every other property name is ignored.
      if ( e.PropertyName == "ViewsVisibility" )
      {
        InvalidateMeasure();
      }
    }

    #region element layout

    /// <summary>
    /// True only when all six tagged children have been found, which stops setChildren from
    /// searching again.
    /// </summary>
    protected bool hadChildrenSet()
    {
      return genresPanel != null
        && artistsPanel != null
        && albumsPanel != null
        && rootDirsPanel != null
        && subDirsPanel != null
        && maeCategoriesPanel != null;
    }

    /// <summary>
    /// Runs at the start of each measure but does its work only until all six children are found.
    /// For each tagged child it keeps the element and empties the panels that the current tab does
    /// not use. Children of the music views are cleared when the ancestor view is not a music tab,
    /// and the other three are cleared when it is. When no MoTabNormalView ancestor exists,
    /// isTabMusic is null and nothing is cleared.
    /// </summary>
    protected void setChildren()
    {
      if ( hadChildrenSet() )
        return;

      bool? isTabMusic = GUIUtils.FindAncestor<MoTabNormalView>( this )?.IsTabMusic;

      foreach ( var child in this.Children )
      {
        var child2 = child as FrameworkElement;
        string tag = child2.Tag as string;
        // Children without a string Tag are skipped; tags are compared exactly.
        if ( tag == null )
          continue;

        if ( tag == "genresPanel" )
        {
          genresPanel = child2;
          ClearChildrenIfNotTabMusic( isTabMusic, child2 as Panel );
        }
        else if ( tag == "artistsPanel" )
        {
          artistsPanel = child2;
          ClearChildrenIfNotTabMusic( isTabMusic, child2 as Panel );
        }
        else if ( tag == "albumsPanel" )
        {
          albumsPanel = child2;
          ClearChildrenIfNotTabMusic( isTabMusic, child2 as Panel );
        }
        else if ( tag == "rootDirsPanel" )
        {
          rootDirsPanel = child2;
          ClearChildrenIfTabMusic( isTabMusic, child2 as Panel );
        }
        else if ( tag == "subDirsPanel" )
        {
          subDirsPanel = child2;
          ClearChildrenIfTabMusic( isTabMusic, child2 as Panel );
        }
        else if ( tag == "maeCategoriesPanel" )
        {
          maeCategoriesPanel = child2;
          ClearChildrenIfTabMusic( isTabMusic, child2 as Panel );
        }
      }
    }

    /// <summary>
    /// Before removing the children, sets each element's DataContext to null so none of them keeps
    /// the view model after removal. Runs only when the tab is known and is not music.
    /// </summary>
    private static void ClearChildrenIfNotTabMusic( bool? isTabMusic, Panel panel )
    {
      if ( isTabMusic != null && !isTabMusic.Value )
      {
        foreach ( var child in panel.Children.OfType<FrameworkElement>() )
          child.DataContext = null;

        panel.Children.Clear();
      }
    }

    /// <summary>
    /// Mirror of ClearChildrenIfNotTabMusic; it empties the panel only when the tab is known to be
    /// music.
    /// </summary>
    private static void ClearChildrenIfTabMusic( bool? isTabMusic, Panel panel )
    {
      if ( isTabMusic != null && isTabMusic.Value )
      {
        foreach ( var child in panel.Children.OfType<FrameworkElement>() )
          child.DataContext = null;

        panel.Children.Clear();
      }
    }

    /// <summary>
    /// Takes the rectangle by ref because Rect is a struct, so the stored field itself is zeroed.
    /// </summary>
    protected void setEmptyRect( ref Rect rect )
    {
      rect.X = rect.Y = rect.Width = rect.Height = 0;
    }

    /// <summary>
    /// A rectangle with either side zero counts as empty, and arrangeElement collapses its element.
    /// </summary>
    protected bool isEmptyRect( Rect rect )
    {
      return rect.Width == 0 || rect.Height == 0;
    }

    protected void resetLayout()
    {
      setEmptyRect( ref genresPanelRect );
      setEmptyRect( ref artistsPanelRect );
      setEmptyRect( ref albumsPanelRect );
      setEmptyRect( ref rootDirsPanelRect );
      setEmptyRect( ref subDirsPanelRect );
      setEmptyRect( ref maeCategoriesPanelRect );
    }

    /// <summary>
    /// Every view sits at the top (Y = 0). Negative widths or heights are clamped to 0, so a view
    /// squeezed below zero becomes empty and is collapsed.
    /// </summary>
    protected void setRect( ref Rect rect, double left, double width, double height )
    {
      rect.X = left;
      rect.Y = 0;
      rect.Width = Math.Max( 0, width );
      rect.Height = Math.Max( 0, height );
    }

    /// <summary>
    /// On the music tab, each shown view counts as an image view or a text view according to its
    /// images flag. The video tab always gives one text view and the dirs tab always two; any other
    /// tab gives zero. Example: genres shown as text, artists shown with images and albums hidden
    /// give 1 text view and 1 image view, and the method returns 2.
    /// </summary>
    protected static int getVisibleViewsCount( MoUIStateViewModel uiState, out int nrTextViews, out int nrImageViews )
    {
      nrTextViews = 0; nrImageViews = 0;

      switch ( uiState.MoTab )
      {
      case MoTab.MUSIC:

        if ( uiState.ShowGenresView )
        {
          if ( uiState.ShowGenresImages )
            ++nrImageViews;
          else
            ++nrTextViews;
        }
        if ( uiState.ShowArtistsView )
        {
          if ( uiState.ShowArtistsImages )
            ++nrImageViews;
          else
            ++nrTextViews;
        }
        if ( uiState.ShowAlbumsView )
        {
          if ( uiState.ShowAlbumsImages )
            ++nrImageViews;
          else
            ++nrTextViews;
        }
        break;

      case MoTab.VIDEO:
        nrTextViews = 1;
        break;

      case MoTab.DIRS:
        nrTextViews = 2;
        break;
      }

      int nrVisibleViews = nrTextViews + nrImageViews;
      return nrVisibleViews;
    }

    protected Size layout( Size availableSize )
    {
      if ( businessLogic == null )
        return new Size();

      // Zero every rectangle first so that hidden views and other tabs' views end up collapsed.
      resetLayout();

      MoUIStateViewModel uiState = businessLogic.getViewModel().UIState;

      bool horizontalLayout = uiState.HorizontalLayout;

      int nrTextViews, nrImageViews;
      int nrVisibleViews = getVisibleViewsCount( uiState, out nrTextViews, out nrImageViews );

      if ( nrVisibleViews == 0 )
        return new Size(); // empty layout (when all the panels are excluded by the user)

      //Compute the idea size for the given size
      //(minimum or when the horizontal layout is used)
      double idealWidth = nrTextViews * TextViewWidth
        + nrImageViews * ( CoverWidth + CoverExtra );

      //Real size
      double layoutWidth = availableSize.Width;
      // In horizontal layout the panel never grows wider than the ideal width; otherwise it fills
      // the available width.
      if ( horizontalLayout && layoutWidth > idealWidth )
        layoutWidth = idealWidth;

      // A measure under unbounded width, as inside a horizontal scroller, uses the ideal width,
      // because an infinite size cannot be returned.
      if ( double.IsInfinity( layoutWidth ) )
        layoutWidth = idealWidth;

      double layoutHeight = availableSize.Height;
      // With the defaults, an unbounded height becomes 124 + 25 = 149.
      if ( double.IsInfinity( layoutHeight ) )
        layoutHeight = CoverWidth + CoverExtra;


      switch ( uiState.MoTab )
      {
      case MoTab.MUSIC:
        {
          // Example: a width of 600 with 2 visible views and the default separator leaves 600 - 8
          // = 592, so defaultOtherWidth is 296.
          double totalWidthWithoutSeparators = layoutWidth - SeparatorWidth * ( nrVisibleViews - 1 );

          //First compute widths without taking into account the layout
          double defaultOtherWidth = totalWidthWithoutSeparators / nrVisibleViews;

          double genresOtherWidth = uiState.ShowGenresView ? defaultOtherWidth : 0;
          double artistsOtherWidth = uiState.ShowArtistsView ? defaultOtherWidth : 0;
          double albumsOtherWidth = uiState.ShowAlbumsView ? defaultOtherWidth : 0;

          // Estimated width per text view: TextViewWidth plus a third of the even share divided by
          // the view count. For 296 and 2 views this is 210 + 296 / 6 ≈ 259.3. It is only used to
          // reserve room before the covers are fitted.
          double textViewWidth = TextViewWidth + defaultOtherWidth / ( 3 * nrVisibleViews );

          double totalOtherWidth;
          int nrIterCoverViews = 0;

          if ( nrImageViews > 0 )
          {
            //Now compute the space needed by all of the cover views and see how much space
            //is leftover for the other views
            double totalTextViewsWidth = totalWidthWithoutSeparators - textViewWidth * nrTextViews;

            if ( horizontalLayout )
            {
              nrIterCoverViews = nrImageViews;
            }
            else
            {
              //We scale back the cover views by taking as many whole cover views as possible and divide the rests amongst them
              nrIterCoverViews = (int)( ( totalTextViewsWidth - CoverExtra * nrImageViews ) / CoverWidth );
              nrIterCoverViews = Math.Max( nrIterCoverViews, 1 ); //we need at least 1 cover view
            }

            // Image views get exactly their whole columns plus one CoverExtra each, 2 * 124 + 25 =
            // 273. The remaining 592 - 273 = 319 becomes totalOtherWidth.
            totalTextViewsWidth = nrIterCoverViews * CoverWidth + CoverExtra * nrImageViews;

            totalOtherWidth = totalWidthWithoutSeparators - totalTextViewsWidth;
          }
          else
          {
            totalOtherWidth = totalWidthWithoutSeparators;
          }

          //distributing the "extra" available space
          //available from non-cover views across the cover-view
          if ( nrImageViews > 0 )
          {
            // Columns are split evenly. The remainder goes one column at a time to the shown image
            // views, in the order artists, genres, albums. Example: 5 columns over 2 image views
            // give 2 each with 1 left over, so the first of them in that order gets 3.
            int nrPerImageView = nrIterCoverViews / nrImageViews;
            int nrPerImageViewMod = nrIterCoverViews - nrPerImageView * nrImageViews;

            double leftoverOtherWidth = 0.0;
            // When every visible view is an image view, the width left beyond the whole columns is
            // split evenly among them so the row is filled. With text views present, that width
            // goes to the text views instead.
            if ( nrTextViews == 0 )
              leftoverOtherWidth = totalOtherWidth / nrImageViews;

            if ( uiState.ShowArtistsView && uiState.ShowArtistsImages )
            {
              int nrIterForThisView = nrPerImageView;

              // we have the modulus and we distribute it across all of the views one by one
              if ( nrPerImageViewMod > 0 )
              {
                nrIterForThisView++;
                nrPerImageViewMod--;
              }
              artistsOtherWidth = nrIterForThisView * CoverWidth + CoverExtra + leftoverOtherWidth;
            }

            if ( uiState.ShowGenresView && uiState.ShowGenresImages )
            {
              int nrIterForThisView = nrPerImageView;

              // we have the modulus and we distribute it across all of the views one by one
              if ( nrPerImageViewMod > 0 )
              {
                nrIterForThisView++;
                nrPerImageViewMod--;
              }
              genresOtherWidth = nrIterForThisView * CoverWidth + CoverExtra + leftoverOtherWidth;
            }

            if ( uiState.ShowAlbumsView && uiState.ShowAlbumsImages )
            {
              int nrIterForThisView = nrPerImageView;

              // we have the modulus and we distribute it across all of the views one by one
              if ( nrPerImageViewMod > 0 )
              {
                nrIterForThisView++;
                nrPerImageViewMod--;
              }
              albumsOtherWidth = nrIterForThisView * CoverWidth + CoverExtra + leftoverOtherWidth;
            }
          }

          if ( nrTextViews > 0 )
          {
            // Text views share the rest evenly; in the running example a single text view gets all
            // 319.
            double newOtherWidth = totalOtherWidth / nrTextViews;

            // we have some text only views: distribute the other space only to them
            if ( uiState.ShowGenresView && !uiState.ShowGenresImages )
              genresOtherWidth = newOtherWidth;

            if ( uiState.ShowArtistsView && !uiState.ShowArtistsImages )
              artistsOtherWidth = newOtherWidth;

            if ( uiState.ShowAlbumsView && !uiState.ShowAlbumsImages )
              albumsOtherWidth = newOtherWidth;
          }

          // Views are placed left to right as genres, artists, albums. left moves past a view and
          // its separator only when that view has width, so a hidden view leaves no gap. Running
          // example: genres at 0 with width 319, artists at 327 with width 273, ending exactly at
          // 600.
          double left = 0;

          //The genres view
          setRect( ref genresPanelRect, 0d, genresOtherWidth, layoutHeight );
          if ( genresOtherWidth > 0 )
            left = genresPanelRect.Right + SeparatorWidth;

          //The artists view
          setRect( ref artistsPanelRect, left, artistsOtherWidth, layoutHeight );
          if ( artistsOtherWidth > 0 )
            left = artistsPanelRect.Right + SeparatorWidth;

          //The albums view
          setRect( ref albumsPanelRect, left, albumsOtherWidth, layoutHeight );
          break;
        }

      case MoTab.VIDEO:
        // The video tab has a single view that takes the whole area.
        setRect( ref maeCategoriesPanelRect, 0, layoutWidth, layoutHeight );
        break;

      case MoTab.DIRS:
        // Root directories take 40% and sub directories the rest after one separator. For 600 that
        // gives root 0–240 and sub 248 onward with width 352.
        setRect( ref rootDirsPanelRect, 0d, layoutWidth * 0.4, layoutHeight );
        double rootDirsWidth = rootDirsPanelRect.Width + SeparatorWidth;
        double subDirsWidth = Math.Max( 0, layoutWidth - rootDirsWidth );
        setRect( ref subDirsPanelRect, rootDirsWidth, subDirsWidth, layoutHeight );
        break;
      }
 
      // The width can be smaller than the available width in horizontal layout, and is the ideal
      // width when the available width was infinite.
      return new Size( layoutWidth, layoutHeight );
    }

    #endregion // element layout
    #region layout overrides

    protected override System.Windows.Size MeasureOverride( System.Windows.Size availableSize )
    {
      // The real work is in MeasureOverrideImpl, run through ProfileHelper.Profile under the name
      // "MeasureOverride".
      return ProfileHelper.Profile( "MeasureOverride", this, () => MeasureOverrideImpl( availableSize ) );
    }

    protected Size MeasureOverrideImpl( Size availableSize )
    {
      // The children must be found before they can be measured below.
      setChildren();

      Size finalSize = layout( availableSize );

      // Outside the designer there is no view model until init is called.
      if ( businessLogic == null && !DesignerProperties.GetIsInDesignMode( this ) )
        return finalSize;

      // Only the active tab's children are measured, each at its own rectangle's size. The others
      // are collapsed at arrange because their rectangles are empty.
      MoUIStateViewModel uiState = getViewModel().UIState;

      switch ( uiState.MoTab )
      {
      case MoTab.MUSIC:
        genresPanel.Measure( genresPanelRect.Size );
        artistsPanel.Measure( artistsPanelRect.Size );
        albumsPanel.Measure( albumsPanelRect.Size );
        break;

      case MoTab.VIDEO:
        maeCategoriesPanel.Measure( maeCategoriesPanelRect.Size );
        break;

      case MoTab.DIRS:
        rootDirsPanel.Measure( rootDirsPanelRect.Size );
        subDirsPanel.Measure( subDirsPanelRect.Size );
        break;
      }

      // Stores the available size, not the size returned, because ArrangeOverrideImpl compares it
      // with the size it is given.
      measuredSize = availableSize;
      return finalSize;
    }

    protected override Size ArrangeOverride( Size finalSize )
    {
      return ProfileHelper.Profile( "ArrangeOverride", this, () => ArrangeOverrideImpl( finalSize ) );
    }

    /// <summary>
    /// An element with an empty rectangle is collapsed rather than arranged at zero size. Any other
    /// element is made visible again and placed in its rectangle.
    /// </summary>
    protected void arrangeElement( FrameworkElement elem, Rect rect )
    {
      if ( isEmptyRect( rect ) )
      {
        elem.Visibility = System.Windows.Visibility.Collapsed;
      }
      else
      {
        elem.Visibility = System.Windows.Visibility.Visible;

        elem.Arrange( rect );
      }
    }

    protected Size ArrangeOverrideImpl( Size finalSize )
    {
      // The rectangles come from the measure's available size. If arrange gets a different size,
      // they are recomputed to fit it, without measuring the children again.
      if ( measuredSize != finalSize )
        layout( finalSize );

      // All six views are arranged on every tab; the ones that don't belong to it have empty
      // rectangles and are collapsed.
      arrangeElement( genresPanel, genresPanelRect );
      arrangeElement( artistsPanel, artistsPanelRect );
      arrangeElement( albumsPanel, albumsPanelRect );

      arrangeElement( maeCategoriesPanel, maeCategoriesPanelRect );

      arrangeElement( rootDirsPanel, rootDirsPanelRect );
      arrangeElement( subDirsPanel, subDirsPanelRect );

      // Returns the size it was given, not the width layout computed.
      return finalSize;
    }

    #endregion // layout overrides
  }
}
