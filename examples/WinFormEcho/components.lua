-- Components the host can create: component name -> module (assembly file beside the host) that holds it.
function GetComponent(param)
	return '{"EchoForm":"WinFormEcho.dll"}'
end
