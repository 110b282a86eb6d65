#!/usr/bin/env python3
"""Stand-in for the form-guide website that WebDataScrapper reads (BASE_URL); not the real site.

It renders the meeting lists (tab/form/index.php, ?plusday=1 for tomorrow), each meeting's page
and each race page from a JSON data file, in the HTML layout that WebDataScrapper parses. It also
answers requests in proxy form (an absolute URL in the request line), so the program reaches it
with BASE_URL unchanged through http_proxy (Mono) or the defaultProxy setting (Windows).

Usage: python3 formsite.py [--port 8080] [--host 127.0.0.1] DATA.json
Prints "listening on HOST:PORT" once it accepts requests.
"""
import argparse
import html
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

DAYS = ("today", "tomorrow")
START_COLUMNS = ("Pos", "Margin", "Venue", "Date", "Dist", "Class", "Wgt", "Bar", "Jockey",
                 "SP", "Winner", "Time", "600m", "Track")


def esc(value):
    return html.escape(str(value))


def row(cells, tag="td", attrs=""):
    return "<tr%s>%s</tr>" % (attrs, "".join("<%s>%s</%s>" % (tag, esc(c), tag) for c in cells))


def page(title, body):
    return "<html><head><title>%s</title></head><body>\n%s\n</body></html>" % (esc(title), body)


def meeting_list(data, day):
    """The meetings table: three header nodes, then a row of ten cells per meeting."""
    rows = [row(("No", "Meeting", "Location", "Type", "Races", "Form", "Weather", "Rail",
                 "First Race", "Track"), "th")]
    meetings = data.get(DAYS[day], [])
    for m, meeting in enumerate(meetings):
        races = meeting.get("races")
        link = "<a onclick=\"go('meeting.php?id=%d-%d')\" href=\"#\">Form</a>" % (day, m)
        cells = [m + 1, meeting["name"], "AUS", "Gallops", len(races) if races else "",
                 "", "Fine", "True", "12:30", meeting["state"]]
        rows.append("<tr>%s</tr>" % "".join(
            "<td>%s</td>" % (link if i == 5 else esc(c)) for i, c in enumerate(cells)))
    if not meetings:
        rows.append(row(("", "Form guides are not currently available")))
    return page("Race Meetings", "<div id=\"wrapper\">\n<div id=\"heading\">Race Meetings</div>\n"
                "<table class=\"meetings\">\n%s\n</table>\n</div>" % "\n".join(rows))


def meeting_page(meeting, day, m):
    """The race selector; a meeting whose races are not published has none."""
    races = meeting.get("races")
    body = "<h1>%s</h1>\n" % esc(meeting["name"])
    if races:
        options = "".join("<option value=\"tab/form/race.php?id=%d-%d-%d\">%s</option>"
                          % (day, m, r, esc(race["name"])) for r, race in enumerate(races))
        body += ("<div id=\"selector\"><div>Select race</div><div>\n<select name=\"race\">"
                 "%s</select>\n</div></div>" % options)
    else:
        body += "<p>Form for this meeting is not yet available.</p>"
    return page(meeting["name"], body)


def start_row(start):
    pos, margin, venue, distance, weight, barrier, time, state = start
    cells = [""] * len(START_COLUMNS)
    cells[0], cells[1], cells[2], cells[4] = pos, margin, venue, distance
    cells[6], cells[7], cells[11], cells[13] = weight, barrier, time, state
    return row(cells)


def race_page(meeting, race):
    """Race header tables, then #report: two header rows, and per runner a row and a detail row."""
    top = ("<div id=\"topleft\">\n<table><tr><td>%s - %s</td></tr></table>\n"
           "<table><tr><td>Distance %s m</td><td>%s</td></tr></table>\n</div>"
           % (esc(meeting["name"]), esc(race["name"]), race["distance"], esc(meeting["state"])))
    rows = [row(("No", "Form", "Horse", "Trainer", "Barrier", "Weight", "Jockey"), "th",
                " class=\"head\""),
            row(("", "", "", "", "", "", ""), "th", " class=\"head\"")]
    for tab, runner in enumerate(race["runners"], 1):
        if runner.get("scratched"):
            rows.append(row((tab, runner["form"], runner["horse"], "", "", "", "SCRATCHED"),
                            attrs=" class=\"runner scratched\""))
            continue
        rows.append(row((tab, runner["form"], runner["horse"], "", "", "", runner["jockey"]),
                        attrs=" class=\"runner\""))
        info = "".join(row((caption, value)) for caption, value in (
            ("Horse", runner["horse"]), ("Jockey", runner["jockey"]),
            ("Form", runner["form"]), ("Tab No", tab), ("Type", runner["type"])))
        starts = [row(START_COLUMNS, "th")]
        if runner.get("last_win"):
            starts.append(row(["Last Win", runner["last_win"]] + [""] * 12))
        starts.extend(start_row(s) for s in runner.get("starts", []))
        rows.append("<tr class=\"detail\"><td colspan=\"7\"><table>%s</table><table>%s</table>"
                    "</td></tr>" % (info, "".join(starts)))
    return page(race["name"], "%s\n<table id=\"report\">\n%s\n</table>" % (top, "\n".join(rows)))


class Handler(BaseHTTPRequestHandler):
    data = {}

    def do_GET(self):
        # A proxy-form request line carries the whole URL; only its path and query are used.
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        try:
            ids = [int(i) for i in query.get("id", ["0"])[0].split("-")]
            if url.path.endswith("/tab/form/index.php"):
                body = meeting_list(self.data, int(query.get("plusday", ["0"])[0]))
            elif url.path.endswith("/tab/form/meeting.php"):
                body = meeting_page(self.data[DAYS[ids[0]]][ids[1]], ids[0], ids[1])
            elif url.path.endswith("/tab/form/race.php"):
                meeting = self.data[DAYS[ids[0]]][ids[1]]
                body = race_page(meeting, meeting["races"][ids[2]])
            else:
                raise LookupError(url.path)
        except (LookupError, ValueError, TypeError):
            self.send_error(404)
            return
        payload = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(payload)))
        self.end_headers()
        self.wfile.write(payload)

    def log_message(self, fmt, *args):
        sys.stderr.write("formsite: %s\n" % (fmt % args))


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("data", help="JSON file with the today and tomorrow meetings")
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=8080)
    args = parser.parse_args()
    with open(args.data, encoding="utf-8") as f:
        Handler.data = json.load(f)
    server = ThreadingHTTPServer((args.host, args.port), Handler)
    print("listening on %s:%d" % (args.host, server.server_address[1]), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
