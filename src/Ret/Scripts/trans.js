// The item tables of the purchase and supply order screens. Each page sets Trans:
// { url: controller path, idName: LoadTransData's parameter, party: hidden party field, numberAction, readOnly }.
var ItemIDs = {}, VenderIDs = {};

function Value(id) { return document.getElementById(id).value; }

function Get(url, query) {
    return fetch(url + '?' + new URLSearchParams(query), { credentials: 'same-origin' }).then(function (r) { return r.json(); });
}

function ShowItems(list) {
    document.querySelector('#Items tbody').innerHTML = list.map(function (t) {
        return '<tr><td>' + t.SerNo + '</td><td>' + t.ItemName + '</td><td>' + t.Quantity + '</td><td>' + t.Unit + '</td><td>' + t.Rate + '</td><td>'
            + t.Amount + '</td><td>' + t.GSTSlab + '</td><td>' + t.GSTAmount + '</td><td>'
            + (Trans.readOnly ? '' : '<button type="button" onclick="RemoveItem(' + t.SerNo + ')">Remove</button>') + '</td></tr>';
    }).join('');
    var last = list[list.length - 1] || { TotalAmount: '0.00', TotalGST: '0.00', GrandTotal: '0.00' };
    ['TotalAmount', 'TotalGST', 'GrandTotal'].forEach(function (f) { document.getElementById(f).textContent = last[f]; });
}

function LoadTransData(id, partyID) {
    var query = {};
    query[Trans.idName] = id;
    Get(Trans.url + 'LoadTransData', query).then(ShowItems);
    if (partyID) {
        document.getElementById(Trans.party).value = partyID;
        if (Trans.party == 'VenderHiddenID') VenderFill(partyID);
    }
}

function AddItem() {
    var name = Value('iName');
    Get(Trans.url + 'AddTransData', { iID: ItemIDs[name] || name, iQty: Value('iQty'), iRate: Value('iRate'), iType: Value('iType') }).then(ShowItems);
}

function RemoveItem(serNo) {
    Get(Trans.url + 'RemoveTransData', { iSer: serNo }).then(ShowItems);
}

function GetNumber(companyID) {
    if (companyID) Get(Trans.url + Trans.numberAction, { CompID: companyID }).then(function (n) { document.getElementById('DocNo').textContent = n; });
}

function ItemSearch(text) {
    if (Value('iType') != 'P') return;
    Get('/Purchase/ProductAutoComplete', { Prefix: text }).then(function (list) {
        document.getElementById('ItemList').innerHTML = list.map(function (p) { ItemIDs[p.ProductName] = p.ProductID; return '<option value="' + p.ProductName + '">'; }).join('');
    });
}

function ItemChosen(text) {
    Get('/Purchase/AutoFillData', { iID: ItemIDs[text] || text, iType: Value('iType') }).then(function (msg) {
        var f = msg.split('^');
        document.getElementById('iUnit').textContent = f[0];
        document.getElementById('iGST').textContent = f[1];
        document.getElementById('iRate').value = f[2];
    });
}

function VenderSearch(text) {
    Get('/Purchase/VenderAutoComplete', { Prefix: text }).then(function (list) {
        document.getElementById('VenderList').innerHTML = list.map(function (v) { VenderIDs[v.VenderName] = v.VenderID; return '<option value="' + v.VenderName + '">'; }).join('');
    });
}

function VenderChosen(text) {
    var id = VenderIDs[text] || 0;
    document.getElementById('VenderHiddenID').value = id;
    if (id) VenderFill(id);
}

function VenderFill(id) {
    Get('/Purchase/VenderAutoFill', { VenderID: id }).then(function (msg) {
        var f = msg.split('^');
        ['VenderHiddenID', 'VenderName', 'Address', 'State', 'City', 'Mobile', 'WhatsApp', 'Email', 'GSTNo'].forEach(function (name, i) { document.getElementById(name).value = f[i]; });
    });
}
