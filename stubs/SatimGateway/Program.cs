// Stand-in for the Satim payment gateway: a small in-memory server that answers the calls the payment
// module makes (register.do, confirmOrder.do) and serves a plain card form that marks an order paid.
using System.Collections.Concurrent;
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();
var satim = app.Configuration.GetSection("Satim");
var orders = new ConcurrentDictionary<string, Order>();
var payment = app.MapGroup("/payment").DisableAntiforgery();

string Text(IFormCollection form, string english, string french) => form["language"] == "fr" ? french : english;
bool Allowed(IFormCollection form) => form["userName"] == satim["Username"] && form["password"] == satim["Password"];

payment.MapPost("/rest/register.do", (IFormCollection form, HttpRequest request) =>
{
    var jsonParams = JsonSerializer.Deserialize<Dictionary<string, string?>>(form["jsonParams"].FirstOrDefault() ?? "{}") ?? [];
    IResult Error(string code, string english, string french) =>
        Results.Json(new { errorCode = code, errorMessage = Text(form, english, french) });

    if (!Allowed(form) || jsonParams.GetValueOrDefault("force_terminal_id") != satim["TerminalId"])
        return Error("5", "Access denied.", "Accès refusé.");
    if (!int.TryParse(form["amount"], out var amount) || amount <= 0)
        return Error("4", "The amount is invalid.", "Le montant est invalide.");
    string number = form["orderNumber"]!;
    if (orders.Values.Any(order => order.Number == number))
        return Error("1", "The order number is already registered.", "Le numéro de commande est déjà enregistré.");

    var order = new Order(Guid.NewGuid().ToString("N"), number, amount, form["returnUrl"]!,
        jsonParams.GetValueOrDefault("udf1"), jsonParams.GetValueOrDefault("udf5"));
    orders[order.Id] = order;
    return Results.Json(new
    {
        errorCode = "0",
        transactionRefrence = order.Id,
        formUrl = $"{request.Scheme}://{request.Host}/payment/form?mdOrder={order.Id}"
    });
});

payment.MapGet("/form", (string mdOrder) => orders.ContainsKey(mdOrder)
    ? Results.Content("<form method=\"post\"><input name=\"cardNumber\"><button>Pay</button></form>", "text/html")
    : Results.NotFound());

payment.MapPost("/form", (string mdOrder, IFormCollection form) =>
{
    if (!orders.TryGetValue(mdOrder, out var order))
        return Results.NotFound();
    var card = form["cardNumber"].ToString();
    var shown = Math.Min(4, card.Length);
    order.Pan = new string('*', card.Length - shown) + card[^shown..];
    order.ApprovalCode = Random.Shared.Next(100000, 1000000).ToString();
    order.PaidAt = DateTime.Now;
    return Results.Redirect($"{order.ReturnUrl}?orderId={order.Id}");
});

payment.MapPost("/rest/confirmOrder.do", (IFormCollection form) =>
{
    if (!Allowed(form))
        return Results.Json(new { ErrorCode = "5", ErrorMessage = Text(form, "Access denied.", "Accès refusé.") });
    if (!orders.TryGetValue(form["orderId"].ToString(), out var order))
        return Results.Json(new { ErrorCode = "6", ErrorMessage = Text(form, "The order is unknown.", "La commande est inconnue.") });

    var paid = order.PaidAt is not null;
    var description = paid
        ? Text(form, "The payment is approved.", "Le paiement est approuvé.")
        : Text(form, "The order is not paid yet.", "La commande n'est pas encore payée.");
    return Results.Json(new
    {
        ErrorCode = "0",
        OrderStatus = paid ? 2 : 0,
        OrderNumber = order.Number,
        Amount = order.Amount,
        currency = "012",
        depositAmount = paid ? order.Amount : 0,
        approvalCode = order.ApprovalCode,
        actionCode = paid ? 0 : -100,
        actionCodeDescription = description,
        Pan = order.Pan,
        DateTime = order.PaidAt?.ToString("yyyy-MM-dd HH:mm:ss"),
        @params = new { udf1 = order.Udf1, udf5 = order.Udf5, respCode = paid ? "00" : "", respCode_desc = description }
    });
});

app.Run();

record Order(string Id, string Number, int Amount, string ReturnUrl, string? Udf1, string? Udf5)
{
    public string? Pan { get; set; }
    public string? ApprovalCode { get; set; }
    public DateTime? PaidAt { get; set; }
}
