// stubs/table.js: 外部のテーブル絞り込みスクリプト（table-autofilter / table-filterable）の代わりの小さな実装。
// all_player.html の table.table-autofilter で、th.table-filterable ごとにその列の値のドロップダウンを付け、
// 選んだ値と一致しない行を隠す。
(function () {
    function cellText(row, index) {
        var cell = row.cells[index];
        return cell ? cell.textContent.trim() : "";
    }

    function applyFilter(table) {
        var selects = table.querySelectorAll("select.table-filter");
        var rows = table.tBodies.length > 0 ? table.tBodies[0].rows : [];
        for (var r = 0; r < rows.length; r++) {
            var show = true;
            for (var s = 0; s < selects.length; s++) {
                var value = selects[s].value;
                if (value !== "" && cellText(rows[r], selects[s].columnIndex) !== value) {
                    show = false;
                }
            }
            rows[r].style.display = show ? "" : "none";
        }
    }

    function addFilters(table) {
        var rows = table.tBodies.length > 0 ? table.tBodies[0].rows : [];
        var headers = table.querySelectorAll("th.table-filterable");
        for (var h = 0; h < headers.length; h++) {
            var index = headers[h].cellIndex;
            var values = [];
            for (var r = 0; r < rows.length; r++) {
                var text = cellText(rows[r], index);
                if (text !== "" && values.indexOf(text) < 0) {
                    values.push(text);
                }
            }
            values.sort();

            var select = document.createElement("select");
            select.className = "table-filter";
            select.columnIndex = index;
            select.appendChild(new Option("(すべて)", ""));
            for (var v = 0; v < values.length; v++) {
                select.appendChild(new Option(values[v], values[v]));
            }
            select.onchange = function () { applyFilter(table); };
            headers[h].appendChild(document.createElement("br"));
            headers[h].appendChild(select);
        }
    }

    window.addEventListener("load", function () {
        var tables = document.querySelectorAll("table.table-autofilter");
        for (var t = 0; t < tables.length; t++) {
            addFilters(tables[t]);
        }
    });
})();
