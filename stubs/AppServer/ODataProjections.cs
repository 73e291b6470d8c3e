// Stand-in for the application server's OData projections (filled by the issue-12 helper).
internal static class ODataProjections { public static bool TryHandle(System.Net.HttpListenerContext ctx) { return false; } }
