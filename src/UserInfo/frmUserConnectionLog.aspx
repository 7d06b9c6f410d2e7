<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>User Connection Log</title></head>
<body><h3>User Connection Log</h3></body>
</html>
