// Plain stand-in for the game's leaderboard server (not to be had here): an ASP.NET minimal API,
// bound with --urls to loopback, that keeps the rows in memory and answers the game's two requests.
// The game reaches it through http_proxy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;

namespace Leaderboard
{
	public static class Server
	{
		record Row (string Game, string Udid, string Name, int Score, int Level);

		public static void Main (string[] args) => Create (args).Run ();

		public static WebApplication Create (string[] args)
		{
			WebApplication app = WebApplication.CreateBuilder (args).Build ();
			List<Row> rows = new List<Row> ();
			// Behind http_proxy the request line holds the whole address, which Kestrel unescapes
			// whole; routing goes by its still escaped path, so a '/' in the Base64 name stays in it.
			app.Use ((context, next) => {
				context.Request.Path = new PathString (new Uri (new Uri ("http://localhost"), context.Features.Get<IHttpRequestFeature> ().RawTarget).AbsolutePath);
				return next (context);
			});
			app.UseRouting ();
			// The name comes as escaped Base64 of its UTF-8 bytes; a device's new score replaces its row.
			app.MapGet ("/leaderboardudid/savedata/{game}/{udid}/{name}/{score}/{x}/{level}", (string game, string udid, string name, int score, int level) => {
				lock (rows) {
					rows.RemoveAll (r => r.Game == game && r.Udid == udid);
					rows.Add (new Row (game, udid, Encoding.UTF8.GetString (Convert.FromBase64String (Uri.UnescapeDataString (name))), score, level));
				}
				return "ok";
			});
			app.MapGet ("/leaderboardudid/index/{game}/{udid}/{key}/{start}/{count}", (string game, string udid, int start, int count) => {
				lock (rows)
					return Results.Content (Index (rows.Where (r => r.Game == game).OrderByDescending (r => r.Score).ToList (), udid, start, count).ToString (), "text/xml");
			});
			return app;
		}

		/// <summary>
		/// Rank 1 is the highest score. A start of 1 or more gives count rows from that rank; -1 gives
		/// the rows around the device's own rank, count either side.
		/// </summary>
		static XElement Index (List<Row> ranked, string udid, int start, int count)
		{
			if (start == -1) {
				int own = ranked.FindIndex (r => r.Udid == udid) + 1;
				start = own == 0 ? ranked.Count + 1 : Math.Max (1, own - count);
				count = own + count - start + 1;
			}
			return new XElement ("root", new XElement ("result", ranked.Skip (start - 1).Take (count).Select ((r, i) => new XElement ("id",
				new XElement ("rank", start + i), new XElement ("username", r.Name), new XElement ("score", r.Score), new XElement ("level", r.Level)))));
		}
	}
}
