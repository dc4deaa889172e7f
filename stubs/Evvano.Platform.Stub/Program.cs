// Stands in for the platform's services: runs the stand-in, e.g. with --urls http://127.0.0.1:5080.
Evvano.Platform.Stub.PlatformStub.Build(args).Run();
