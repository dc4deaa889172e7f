/*
 * Stored form of all configured instances: a list of items plus the label of the default one.
 * Labels are matched ignoring case through FindInstanceCore, and the first matching item wins.
 * Mutating methods find the item first, throw for unknown labels, and hand account and workspace
 * changes to that item. Read methods convert items to Instance records and mark the one whose
 * label matches DefaultInstanceLabel. The default label is not checked on read, so a label with no
 * matching item simply yields no default.
 */
using Evvano.IotPlatform.Cli.App.Accounts.Models;

namespace Evvano.IotPlatform.Cli.App.Instances.Models;

internal class InstancesConfig
{
    /// <summary>
    /// Keeps the casing passed to SetDefaultInstance; comparisons with item labels ignore case.
    /// </summary>
    public string? DefaultInstanceLabel { get; set; }

    public List<InstancesItemConfig>? Items { get; set; }

    public void AddOrUpdateInstance(string instanceLabel, InstanceMetadata metadata)
    {
        // Items can be null in a new or loaded config; the list is created when the first instance
        // is added.
        Items ??= new List<InstancesItemConfig>();

        var result = FindInstanceCore(instanceLabel);

        if (result == null)
        {
            var config = InstancesItemConfig.FromDomainModel(instanceLabel, metadata);
            Items.Add(config);
            return;
        }

        // Re-adding an existing label replaces only the metadata and leaves the rest of the item,
        // including its original label casing, as it was.
        result.Value.Config.Metadata = InstancesItemMetadataConfig.FromDomainModel(metadata);
    }

    public Instance? FindInstance(string instanceLabel)
    {
        var result = FindInstanceCore(instanceLabel);

        if (result == null)
        {
            return null;
        }

        var (config, _) = result.Value;

        var isDefault = IsDefault(config);

        return config.ToDomainModel(isDefault);
    }

    /// <summary>
    /// A linear scan returns the item together with its position, which DeleteInstance needs for
    /// RemoveAt. For example, items "dev" and "Prod" with lookup "PROD" give ("Prod", 1). Null
    /// Items means no match.
    /// </summary>
    private (InstancesItemConfig Config, int Index)? FindInstanceCore(string instanceLabel)
    {
        if (Items == null)
        {
            return null;
        }

        for (int i = 0; i < Items.Count; i++)
        {
            var instance = Items[i];

            if (CompareInstanceLabel(instanceLabel, instance.InstanceLabel))
            {
                return (instance, i);
            }
        }

        return null;
    }

    private static bool CompareInstanceLabel(string a, string b)
        => a.Equals(b, StringComparison.OrdinalIgnoreCase);

    public void AddOrUpdateAccount(string instanceLabel, SubjectInfo subject)
    {
        var result = FindInstanceCore(instanceLabel);

        if (result == null)
        {
            throw new InvalidOperationException($"Instance '{instanceLabel}' not configured.");
        }

        var (item, _) = result.Value;

        item.AddAccount(subject);
    }

    /// <summary>
    /// Only checks that the label exists and then stores it as passed; "PROD" is stored as "PROD",
    /// not as the item's "Prod".
    /// </summary>
    public void SetDefaultInstance(string instanceLabel)
    {
        if (FindInstanceCore(instanceLabel) == null)
        {
            throw new InvalidOperationException($"Instance '{instanceLabel}' not found.");
        }

        DefaultInstanceLabel = instanceLabel;
    }

    public void SetDefaultAccount(string instanceLabel, Guid subjectId)
    {
        var find = FindInstanceCore(instanceLabel);

        if (find == null)
        {
            throw new InvalidOperationException($"Instance '{instanceLabel}' not found.");
        }

        find.Value.Config.SetDefaultAccount(subjectId);
    }

    public void SetCurrentWorkspace(string instanceLabel, string workspaceId)
    {
        var result = FindInstanceCore(instanceLabel);

        if (result == null)
        {
            throw new InvalidOperationException($"Instance '{instanceLabel}' not found.");
        }

        result.Value.Config.SetCurrentWorkspace(workspaceId);
    }

    public void ForgetCurrentWorkspace(string instanceLabel)
    {
        var result = FindInstanceCore(instanceLabel);

        if (result == null)
        {
            throw new InvalidOperationException($"Instance '{instanceLabel}' not found.");
        }

        var (instance, _) = result.Value;

        instance.ForgetCurrentWorkspace();
    }

    /// <summary>
    /// A default label with no matching item returns null instead of throwing. The record is marked
    /// default directly, without calling IsDefault.
    /// </summary>
    public Instance? FindDefaultInstance()
    {
        if (DefaultInstanceLabel == null)
        {
            return null;
        }

        var result = FindInstanceCore(DefaultInstanceLabel);

        if (result == null)
        {
            return null;
        }

        var (instance, _) = result.Value;

        return instance.ToDomainModel(isDefault: true);
    }

    /// <summary>
    /// Looks at the default instance only; no default, or a default label with no matching item,
    /// gives null.
    /// </summary>
    public Guid? FindCurrentWorkspaceId()
    {
        if (DefaultInstanceLabel == null) { return null; }

        var result = FindInstanceCore(DefaultInstanceLabel);

        if (result == null) 
        {
            return null;
        }

        var (instance, _) = result.Value;

        return instance.FindCurrentWorkspaceId();
    }

    /// <summary>
    /// An empty or missing list gives an empty array; otherwise every item is converted in list
    /// order with its default flag.
    /// </summary>
    public IReadOnlyCollection<Instance> ListInstances()
    {
        if (Items == null || Items.Count == 0)
        {
            return Array.Empty<Instance>();
        }

        return Items
            .Select((i) => i.ToDomainModel(IsDefault(i)))
            .ToList();
    }

    public void DeleteInstance(string instanceLabel)
    {
        var result = FindInstanceCore(instanceLabel);

        if (result == null)
        {
            throw new InvalidOperationException($"Instance '{instanceLabel}' not found.");
        }

        var (_, index) = result.Value;

        // Removing by index keeps the order of the other items. The default label is also cleared
        // when it named this instance, so FindDefaultInstance then returns null.
        Items?.RemoveAt(index);

        if (DefaultInstanceLabel != null && CompareInstanceLabel(DefaultInstanceLabel, instanceLabel))
        {
            DefaultInstanceLabel = null;
        }
    }

    public void DeleteAccount(string instanceLabel, Guid subjectId)
    {
        var result = FindInstanceCore(instanceLabel);

        if (result == null)
        {
            throw new InvalidOperationException($"Instance '{instanceLabel}' not found.");
        }

        var (instance, _) = result.Value;

        instance.DeleteAccount(subjectId);
    }

    /// <summary>
    /// Compares ignoring case, so a default of "Prod" marks an item labelled "prod" as default.
    /// </summary>
    private bool IsDefault(InstancesItemConfig item)
    {
        if (DefaultInstanceLabel == null)
        {
            return false;
        }

        return CompareInstanceLabel(DefaultInstanceLabel, item.InstanceLabel);
    }
}
