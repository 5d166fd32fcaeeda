// checkform.checkform.js: the client side of DALLETEC.component.checkform, served at checkform.ashx.
// It checks the "usage", "exp" and "tip" attributes with the same rules and messages as MyIsVaild.
function CLASS_CHECK() {
    this.showAll = false; this.alert = 0; this.id = null;
    // Mono writes the page's own __doPostBack after the control's script, so the control's one
    // (__doPostBack_Ex) is put back once the page has loaded.
    var onload = window.onload;
    window.onload = function () {
        if (onload) onload();
        if (window.__doPostBack_Ex) window.__doPostBack = function (t, a) { __doPostBack_Ex(t, a); };
    };
}

CLASS_CHECK.rules = {
    "int": [/^([+-]?)\d+$/, "Please input integer"],
    "int+": [/^([+]?)\d+$/, "Please input positive integer"],
    "int-": [/^-\d+$/, "Please input negative integer"],
    "num": [/^([+-]?)\d*\.?\d+$/, "Please input number"],
    "num+": [/^([+]?)\d*\.?\d+$/, "Please input positive number"],
    "num-": [/^-\d*\.?\d+$/, "Please input negative number"],
    "float": [/^([+-]?)\d*\.\d+$/, "Please input float number"],
    "float+": [/^([+]?)\d*\.\d+$/, "Please input positive float number"],
    "float-": [/^-\d*\.\d+$/, "Please input negative float number"],
    "email": [/^\w+((-\w+)|(\.\w+))*\@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*\.[A-Za-z0-9]+$/, "Please input email"],
    "color": [/^#[a-fA-F0-9]{6}$/, "^Please input color"],
    "url": [/^http[s]?:\/\/([\w-]+\.)+[\w-]+([\w\-.\/?%&=]*)?$/, "^Please input url"],
    "chinese": [/^[\u4E00-\u9FA5\uF900-\uFA2D]+$/, "Please input Chinese"],
    "ascii": [/^[\x00-\xFF]+$/, "^Please input ASCII"],
    "zipcode": [/^\d{6}$/, "Please input zipcode"],
    "mobile": [/^0{0,1}13[0-9]{9}$/, "Please input mobile number"],
    "ip4": [/^((25[0-5]|2[0-4]\d|[01]?\d?\d)\.){3}(25[0-5]|2[0-4]\d|[01]?\d?\d)$/, "Please input IP4 Address"],
    "notempty": [/[^ ]+/, "Can't be empty"],
    "picture": [/(.*)\.(jpg|bmp|gif|ico|pcx|jpeg|tif|png|raw|tga)$/, "Please input picture"],
    "rar": [/(.*)\.(rar|zip|7zip|tgz)$/, "Please input RAR file"],
    "date": [/^\d{2,4}[\/\-]?((((0?[13578])|(1[02]))[\/|\-]?((0?[1-9]|[0-2][0-9])|(3[01])))|(((0?[469])|(11))[\/|\-]?((0?[1-9]|[0-2][0-9])|(30)))|(0?[2][\/\-]?(0?[1-9]|[0-2][0-9])))$/, "Please input Date"],
    "time": [/^(20|21|22|23|[01]\d|\d)(([:.][0-5]\d){1,2})$/, "Please input Time"]
};

CLASS_CHECK.rule = function (usage) { return CLASS_CHECK.rules.hasOwnProperty(usage) ? CLASS_CHECK.rules[usage] : null; };

// Span mode: the messages go into the control's label.
CLASS_CHECK.prototype.setup = function (id) { this.id = id; };

// Numeric fields take only digits, signs and (but for int) the point.
CLASS_CHECK.prototype.keyCheck = function () {
    var old = document.onkeypress;
    document.onkeypress = function (e) {
        e = e || window.event;
        var t = e.target || e.srcElement, k = e.charCode || e.keyCode;
        var u = t.getAttribute ? (t.getAttribute("usage") || "").replace(/^\^/, "") : "";
        if (/^(int|num|float)/.test(u) && k >= 32 && !e.ctrlKey &&
            !(u.charAt(0) == "i" ? /[\d+\-]/ : /[\d+\-.]/).test(String.fromCharCode(k))) return false;
        return old ? old.call(this, e) : true;
    };
};

// Checks the form's fields in page order; returns true when the form may be submitted.
CLASS_CHECK.prototype.checkForm = function (form) {
    var all = form.getElementsByTagName("*"), msg = "", n = 0, i, j, el, usage, exp, tip, v, items, r, optional;
    for (i = 0; i < all.length; i++) {
        el = all[i];
        usage = el.getAttribute("usage") || ""; exp = el.getAttribute("exp") || ""; tip = el.getAttribute("tip") || "";
        if ((!usage && !exp) || el.disabled || el.getAttribute("disabled") ||
            (el.tagName == "INPUT" && /^(radio|checkbox|hidden|submit|button|image|reset)$/i.test(el.type))) continue;
        v = "";
        if (el.tagName == "INPUT" || el.tagName == "TEXTAREA") v = el.value;
        else {  // a list: one "0" per chosen item, as the server counts Web list controls
            items = el.tagName == "SELECT" ? el.options : el.getElementsByTagName("input");
            for (j = 0; j < items.length; j++) if (items[j].selected || items[j].checked) v += "0";
        }
        optional = usage.charAt(0) == "^" && CLASS_CHECK.rule(usage.substring(1)) != null;
        if (optional) usage = usage.substring(1);
        r = CLASS_CHECK.rule(usage);
        if (r) { exp = r[0]; if (!tip) tip = r[1]; }
        if ((optional && !v) || !exp) continue;
        if (!(typeof exp == "string" ? new RegExp(exp) : exp).test(v)) {
            msg += (++n) + "." + tip + (this.alert == 1 ? "\n" : "<br>");
            if (!this.showAll) break;
        }
    }
    this.show(msg);
    return n == 0;
};

// Alert mode pops the messages up; Span writes them into the control; Auto finds a control's label or pops up.
CLASS_CHECK.prototype.show = function (msg) {
    var target = null, spans, i;
    if (this.alert == 2) target = document.getElementById(this.id + "__divErrorMessage") || document.getElementById(this.id);
    if (this.alert == 0) {
        spans = document.getElementsByTagName("span");
        for (i = 0; i < spans.length && !target; i++) if (/__divErrorMessage$/.test(spans[i].id)) target = spans[i];
    }
    if (target) { target.innerHTML = msg; target.style.color = "red"; }
    else if (msg) window.alert(msg.replace(/<br>/g, "\n"));
};
