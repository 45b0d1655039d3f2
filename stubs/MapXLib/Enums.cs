// Stand-in for the MapX interop assembly (the control is Windows-only); the enumerations with the members the code uses.
namespace MapXLib
{
    /// <summary>
    /// Built-in tools; custom tools take the numbers given to CreateCustomTool.
    /// </summary>
    public enum ToolConstants
    {
        miPanTool = 1001
    }

    public enum ToolTypeConstants
    {
        miToolTypePoint,
        miToolTypeMarquee,
        miToolTypeCircle,
        miToolTypePolygon
    }

    public enum CursorConstants
    {
        miArrowCursor,
        miPanCursor,
        miPolygonSelectCursor,
        miRadiusSelectCursor,
        miRectSelectCursor,
        miSelectCursor,
        miSelectMinusCursor,
        miZoomInCursor,
        miZoomOutCursor
    }

    public enum MapUnitConstants
    {
        miUnitKilometer
    }

    public enum AreaUnitConstants
    {
        miUnitSquareMeter
    }

    public enum PaperUnitConstants
    {
        miMillimeter
    }

    public enum ConversionConstants
    {
        miScreenToMap,
        miMapToScreen
    }

    public enum FeatureTypeConstants
    {
        miFeatureTypeSymbol,
        miFeatureTypeLine,
        miFeatureTypeRegion
    }

    public enum PenStyleConstants
    {
        miPenStyleSolid
    }

    public enum StyleUnitConstants
    {
        miStyleUnitPixel
    }

    public enum FillPatternConstants
    {
        miPatternNone
    }

    public enum SymbolTypeConstants
    {
        miSymbolTypeBitmap
    }

    public enum CircleTypeConstants
    {
        miCircleTypeMap
    }

    public enum LayerInfoTypeConstants
    {
        miLayerInfoTypeTemp,
        miLayerInfoTypeUserDraw
    }

    public enum LayerBeginAccessConstants
    {
        miAccessReadWrite
    }

    public enum LayerEndAccessConstants
    {
        miAccessEnd
    }

    public enum PositionConstants
    {
        miPositionTR
    }

    public enum LineTypeConstants
    {
        miLineTypeNone
    }

    public enum ThemeTypeConstants
    {
        miThemeIndividualValue
    }
}
