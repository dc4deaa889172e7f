/*
 * Describes where a config file lives as a directory plus a base file name, and leaves the
 * extension to be supplied later by the chosen format. Three factories build it from a subfolder
 * of the user profile, from a DirectoryInfo or from a path string. ResolveFilePath joins the parts
 * once the extension is known.
 */
using System;
using System.IO;

namespace Zenbedex.System.CommandLine.Configuration;

public class ConfigLocation
{
    public const string DefaultFileName = "config";
    
    private ConfigLocation(DirectoryInfo directory, string fileNameWithoutExtension)
    {
        Directory = directory ?? throw new ArgumentNullException(nameof(directory));
        FileNameWithoutExtension = fileNameWithoutExtension ?? throw new ArgumentNullException(nameof(fileNameWithoutExtension));;
    }
    
    public string FileNameWithoutExtension { get; }
    public DirectoryInfo Directory { get; }
    
    /// <summary>
    /// Path.Combine returns applicationSubDirPath alone when it is rooted, so an absolute path
    /// replaces the profile folder.
    /// </summary>
    public static ConfigLocation FromUserHomeDirectory(string applicationSubDirPath, string fileNameWithoutExtension = DefaultFileName)
    {
        if (applicationSubDirPath is null) throw new ArgumentNullException(nameof(applicationSubDirPath));

        return new ConfigLocation(new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), applicationSubDirPath)), fileNameWithoutExtension);
    }

    public static ConfigLocation FromDirectory(DirectoryInfo directoryInfo, string fileNameWithoutExtension = DefaultFileName)
    {
        return new ConfigLocation(directoryInfo, fileNameWithoutExtension);
    }
    
    public static ConfigLocation FromDirectoryPath(string directoryPath, string fileNameWithoutExtension = DefaultFileName)
    {
        return new ConfigLocation(new DirectoryInfo(directoryPath), fileNameWithoutExtension);
    }

    public override string ToString()
    {
        return Directory.FullName + " / " + FileNameWithoutExtension + " . { ext }";
    }

    public string ResolveFilePath(string extension)
    {
        // The extension may be given with or without its dot: a directory named app, name "config"
        // and extension "json" resolve to app/config.json, and ".json" gives the same result
        // rather than a doubled dot.
        if (!extension.StartsWith('.'))
        {
            extension = '.'  + extension;
        }
        
        return Path.Combine(Directory.FullName, FileNameWithoutExtension) + extension;
    }
}
