// Stand-in for CommunityToolkit.Maui's UseMauiCommunityToolkit: this toolkit needs no services,
// so registering it only hands the builder back.
namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
}
