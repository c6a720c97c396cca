// Swagger UI 界面文字换成中文
var words = { "Authorize": "授权", "Try it out ": "试一试", "Execute": "执行", "Cancel": "取消", "Parameters": "参数", "Responses": "响应", "Close": "关闭" };
new MutationObserver(function () {
    document.querySelectorAll("button, span, h4").forEach(function (e) {
        if (words[e.textContent] && !e.children.length) e.textContent = words[e.textContent];
    });
}).observe(document.body, { childList: true, subtree: true });
