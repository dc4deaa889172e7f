// The value InvokeAsync returns becomes the exit code of the process.
return await Evvano.IotPlatform.Cli.App.EvvanoCli.Create().InvokeAsync(args);
