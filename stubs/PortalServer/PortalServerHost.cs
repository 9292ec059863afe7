// Stands in for the portal's backend: its Drupal JSON:API (jsonapi/) and its REST API (api/), answered from portal-data.json.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace PortalServer;

public static class PortalServerHost
{
    record FileData(string Id, string Url);
    // The event lasts Days days from day Day of the month Month months after the current one.
    record Event(int Month, int Day, int Days);
    record Article(string Id, string Title, string Created, string? Summary, string Body, string? Image, string[] Categories, bool Pinned, Event? Event);
    record Term(string Id, int Tid, string Name, Term[]? Units);
    record Category(string Id, string Name);
    record MenuItem(string Id, string Name, string? Parent, string? Page, string? Category, string? Url);
    record Data(FileData[] Files, Article[] Articles, Category[] Categories, Dictionary<string, Term[]> Terms, JsonObject[] Listings, MenuItem[] Menus);

    static readonly JsonSerializerOptions Json = new() { PropertyNameCaseInsensitive = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    static readonly Data D;
    static readonly Article[] Newest;
    // The JSON:API resources by id; terms also by name, which is how the data file's listings name them.
    static readonly Dictionary<string, JsonObject> ById = new(), ByName = new();

    static PortalServerHost()
    {
        D = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "portal-data.json")), Json)!;
        Newest = D.Articles.OrderByDescending(a => DateTimeOffset.Parse(a.Created, CultureInfo.InvariantCulture)).ToArray();
        foreach (var f in D.Files)
            Add("file--file", f.Id, new() { ["uri"] = new JsonObject { ["url"] = f.Url } });
        foreach (var (vocabulary, terms) in D.Terms)
            foreach (var (t, parent) in terms.SelectMany(t => (t.Units ?? []).Select(u => (u, (Term?)t)).Prepend((t, null))))
                ByName[t.Name] = Add("taxonomy_term--" + vocabulary, t.Id, new() { ["name"] = t.Name, ["drupal_internal__tid"] = t.Tid },
                    new() { ["parent"] = new JsonObject { ["data"] = parent == null ? new JsonArray() : new JsonArray(Ref(parent.Id)) } });
        foreach (var a in Newest)
            Add("node--article", a.Id,
                new() { ["title"] = a.Title, ["created"] = a.Created, ["body"] = new JsonObject { ["value"] = a.Body, ["summary"] = a.Summary, ["processed"] = a.Body } },
                new() { ["field_image"] = new JsonObject { ["data"] = a.Image == null ? null : Ref(a.Image) } });
        foreach (var l in D.Listings)
        {
            var attributes = l["attributes"]!.DeepClone().AsObject();
            // The processed text is the raw value copied unchanged, while Drupal runs it through
            // the field's text format, which may strip or rewrite markup.
            foreach (var text in attributes.Select(p => p.Value).OfType<JsonObject>().Where(o => o["value"] != null).ToList())
                text["processed"] = text["value"]!.DeepClone();
            var relationships = new JsonObject();
            // The data file names the related terms and files; the model reads the amenities among the attributes.
            foreach (var (field, value) in l.Where(p => p.Key is not ("id" or "attributes")))
                (field == "field_listing_amenities" ? attributes : relationships)[field] = new JsonObject
                {
                    ["data"] = value is JsonArray keys ? new JsonArray(keys.Select(k => (JsonNode)Ref((string)k!)).ToArray()) : Ref((string)value!)
                };
            Add("node--listing", (string)l["id"]!, attributes, relationships);
        }
    }

    static JsonObject Add(string type, string id, JsonObject attributes, JsonObject? relationships = null) =>
        ById[id] = new() { ["type"] = type, ["id"] = id, ["attributes"] = attributes, ["relationships"] = relationships ?? new JsonObject() };

    static JsonObject Ref(string key)
    {
        var r = ById.GetValueOrDefault(key) ?? ByName[key];
        return new() { ["type"] = r["type"]!.DeepClone(), ["id"] = r["id"]!.DeepClone() };
    }

    static IEnumerable<JsonObject> Related(JsonObject r, string field) => r["relationships"]![field]?["data"] switch
    {
        JsonArray a => a.Select(x => ById[(string)x!["id"]!]),
        JsonObject o => [ById[(string)o["id"]!]],
        _ => []
    };

    // The values a filter path reaches: "id", an attribute, or FIELD.id / FIELD.meta.drupal_internal__tid through a relationship.
    static IEnumerable<string> Values(JsonObject r, string path)
    {
        var parts = path.Split('.', 2);
        if (parts[0] == "meta") return Values(r, parts[1]);
        if (parts[0] == "id") return [(string)r["id"]!];
        if (r["relationships"]![parts[0]] != null) return Related(r, parts[0]).SelectMany(x => Values(x, parts.Length > 1 ? parts[1] : "id"));
        return r["attributes"]![parts[0]] is JsonValue v ? [v.ToString()] : [];
    }

    static IResult JsonApi(JsonObject document, int status = 200) => Results.Text(document.ToJsonString(Json), "application/vnd.api+json", statusCode: status);

    static IResult Error(int status, string title, string detail) =>
        JsonApi(new() { ["errors"] = new JsonArray(new JsonObject { ["status"] = status.ToString(), ["title"] = title, ["detail"] = detail }) }, status);

    static IResult JsonApiGet(string type, string? id, HttpRequest request)
    {
        // A type with no resources gives an empty list with status 200 here, whereas Drupal
        // answers 404 for a resource type it does not serve.
        var all = ById.Values.Where(r => (string)r["type"]! == type).ToList();
        if (id != null)
            return all.Find(r => (string)r["id"]! == id) is { } one ? JsonApi(new() { ["data"] = one.DeepClone() })
                : Error(404, "Not Found", $"The \"{type}\" entity with id \"{id}\" does not exist.");
        // filter[PATH]=V, filter[PATH][value]=V and filter[NAME][condition][path|value]
        var conditions = new Dictionary<string, (string Path, string Value)>();
        foreach (var (key, value) in request.Query)
        {
            // Only equality: a filter[NAME][condition][operator] key does not match and is
            // dropped, so every condition compares by equal value, where Drupal honours operators
            // such as CONTAINS or IN; sort and page parameters are ignored too.
            var m = Regex.Match(key, @"^filter\[([^\]]+)\](?:\[condition\])?(?:\[(path|value)\])?$");
            if (!m.Success) continue;
            (string Path, string Value) c = conditions.GetValueOrDefault(m.Groups[1].Value, (m.Groups[1].Value, ""));
            if (m.Groups[2].Value == "path") c.Path = value!; else c.Value = value!;
            conditions[m.Groups[1].Value] = c;
        }
        var fields = all.SelectMany(r => r["attributes"]!.AsObject().Concat(r["relationships"]!.AsObject()).Select(p => p.Key)).Append("id").ToHashSet();
        var bad = conditions.Values.Select(c => c.Path).FirstOrDefault(p => !fields.Contains(p.Split('.')[0]));
        if (bad != null)
            return Error(400, "Bad Request", $"Invalid nested filtering. The field `{bad.Split('.')[0]}`, given in the path `{bad}`, does not exist.");
        var data = all.Where(r => conditions.Values.All(c => Values(r, c.Path).Contains(c.Value))).ToList();
        // All matches go out in one document with no links or meta, whereas Drupal pages
        // collections, at most 50 resources each, with a next link.
        var document = new JsonObject { ["data"] = new JsonArray(data.Select(r => r.DeepClone()).ToArray()) };
        if (request.Query.TryGetValue("include", out var include))
            document["included"] = new JsonArray(data.SelectMany(r => include.ToString().Split(',').SelectMany(f => Related(r, f)))
                .Distinct().Select(r => r.DeepClone()).ToArray());
        return JsonApi(document);
    }

    static (DateTime Start, DateTime To) Dates(Event e)
    {
        var start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(e.Month).AddDays(e.Day - 1).AddHours(10);
        return (start, start.AddDays(e.Days - 1).AddHours(8));
    }

    static IResult Api(object data) => Results.Json(new { data }, Json);

    // The "pages" envelope of part 2: the articles as {id, attributes}.
    static IResult Pages(IEnumerable<Article> articles, Func<Article, object> attributes) =>
        Api(new { pages = new { data = articles.Select(a => new { id = a.Id, attributes = attributes(a) }) } });

    static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.WebHost.UseUrls($"http://127.0.0.1:{new Uri(builder.Configuration["urls"] ?? "http://127.0.0.1:5080").Port}");
        var app = builder.Build();
        app.MapGet("/jsonapi/{entity}/{bundle}/{id?}", (string entity, string bundle, string? id, HttpRequest request) =>
            JsonApiGet(entity + "--" + bundle, id, request));
        app.MapGet("/api/pages", (HttpRequest request) => Pages(Newest, a => new
        {
            title = a.Title, published = a.Created, locale = "el", pinned = a.Pinned,
            cover = new { data = a.Image == null ? null : new { attributes = new { url = $"{request.Scheme}://{request.Host}{D.Files.First(f => f.Id == a.Image).Url}" } } }
        }));
        app.MapGet("/api/categories/{id}", (string id) => Api(new { category = new { data = D.Categories.Any(c => c.Id == id)
            ? new { id, attributes = new { pages = new { data = Newest.Where(a => a.Categories.Contains(id))
                .Select(a => new { id = a.Id, attributes = new { title = a.Title, published = a.Created } }) } } }
            : null } }));
        app.MapGet("/api/events", (DateTime start, DateTime to) => Pages(
            D.Articles.Where(a => a.Event != null && Dates(a.Event).Start.Date <= to && Dates(a.Event).To.Date >= start),
            a => new { title = a.Title, event_start = Dates(a.Event!).Start.ToString("s"), event_to = Dates(a.Event!).To.ToString("s"), _event = true }));
        app.MapGet("/api/search", (string text) => Pages(
            Newest.Where(a => a.Title.Contains(text, StringComparison.OrdinalIgnoreCase) || a.Body.Contains(text, StringComparison.OrdinalIgnoreCase)),
            a => new { title = a.Title, body = a.Body, published = a.Created }));
        app.MapGet("/api/menus", () => Api(new { menus = new { data = D.Menus.Select(m => new { id = m.Id, attributes = new
        {
            name = m.Name, url = m.Url, locale = "el",
            parent = new { data = D.Menus.FirstOrDefault(p => p.Id == m.Parent) is { } p ? new { id = p.Id, attributes = new { name = p.Name } } : null },
            page = new { data = m.Page == null ? null : new { id = m.Page } },
            category = new { data = m.Category == null ? null : new { id = m.Category } }
        } }) } }));
        return app;
    }

    // Starts the server quietly on a free loopback port and returns its base address, e.g. "http://127.0.0.1:41234/".
    public static async Task<string> StartAsync()
    {
        var app = Build(["--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default", "Warning"]);
        await app.StartAsync();
        return app.Urls.First() + "/";
    }

    static void Main(string[] args) => Build(args).Run();
}
