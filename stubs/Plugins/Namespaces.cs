// Stand-in for namespaces the code only imports (sproto, CC, CC.Unity, com.zaldevex.protocol); each holds one internal placeholder so it exists for `using`.
namespace sproto { internal class Placeholder { } }
namespace CC { internal class Placeholder { } }
namespace CC.Unity { internal class Placeholder { } }
namespace com.zaldevex.protocol { internal class Placeholder { } }
