namespace Shell {
    
    internal interface IModalWindow {
    }
    
    internal interface IShellItem {
    }
    
    internal interface IConditionFactory {
    }
    
    internal interface ICondition {
    }
    
    internal interface IEntity {
    }
    
    internal enum SearchConditionType {
    }
    
    internal enum SearchConditionOperation {
    }
    
    internal enum FolderCategory {
    }
    
    internal enum DefinitionOptions {
    }
    
    internal enum RedirectionCapability {
    }
}
namespace Shell.Native {
    
    internal struct FilterSpec {
    }
    
    internal enum FileOpenOptions {
    }
    
    internal enum FileDialogAddPlace {
    }
    
    internal enum ShellItemAttributeOptions {
    }
    
    internal enum ShellFileGetAttributesOptions {
    }
}
