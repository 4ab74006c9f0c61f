/*
 * On Start, loads each listed model from its own asset bundle under the models folder of
 * persistentDataPath. Each model's textures are moved onto heroforgeMaterial, which then becomes
 * its material. The model is then scaled and placed, and parented under a fresh copy of
 * prefabMover. A bundle that fails to load is logged and that model is skipped.
 */
using UnityEngine;

public class LoadHeroForgeFromFile : MonoBehaviour
{
    public Material heroforgeMaterial;

    public System.Collections.Generic.List<string> fileNames;

    public GameObject prefabMover;

    private AssetBundle assetBundle;

    // Use this for initialization
    void Start ()
    {
        for (int i = 0; i < fileNames.Count; i++)
        {
            CreateModel(fileNames[i]);
        }
    }

    void CreateModel(string fileName)
    {
        Transform transformedModel = CreateModelFromAssetBundle(fileName);
        if (transformedModel == null)
        {
            return;
        }

        Renderer modelRenderer = transformedModel.GetComponentInChildren<Renderer>();
        // The model's own textures are read before its material is replaced by heroforgeMaterial.
        SetNewMaterialTextures(GetTextures(modelRenderer.material));
        modelRenderer.material = heroforgeMaterial;
        SetLocalScale(transformedModel, new Vector3(0.04f, 0.04f, 0.04f));
        // Position is set in world space before parenting; SetParent keeps world position by
        // default, so the mover's placement does not shift the model.
        transformedModel.position = new Vector3(0f, 0.108f, 0f);
        
        GameObject mover = GameObject.Instantiate(prefabMover);
        transformedModel.SetParent(mover.transform);
    }

    private Transform CreateModelFromAssetBundle(string modelFileName)
    {
        assetBundle = AssetBundle.LoadFromFile(Application.persistentDataPath + "/models/" + modelFileName + ".unity3d");

        if (assetBundle == null)
        {
            Debug.Log("Failed to load AssetBundle!");
            return null;
        }

        // The prefab inside the bundle must carry the bundle's own name, since that name is the
        // asset looked up.
        return GameObject.Instantiate(assetBundle.LoadAsset<GameObject>(assetBundle.name)).transform;
    }

    private void SetNewMaterialTextures(Texture[] textures)
    {
        // With no material assigned, the collected textures are dropped.
        if (heroforgeMaterial == null)
        {
            Debug.Log("No assigned material in inspector for model");
            return;
        }

        //order matters!
        heroforgeMaterial.SetTexture("_BaseMap", textures[0]);
        // Slot i here must match slot i in GetTextures: base, metallic-gloss, normal, occlusion,
        // emission.
        heroforgeMaterial.SetTexture("_MetallicGlossMap", textures[1]);
        heroforgeMaterial.SetTexture("_BumpMap", textures[2]);
        heroforgeMaterial.SetTexture("_OcclusionMap", textures[3]);
        heroforgeMaterial.SetTexture("_EmissionMap", textures[4]);
    }

    /// <summary>
    /// The base texture is read through mainTexture and written back as _BaseMap.
    /// </summary>
    private Texture[] GetTextures(Material material)
    {
        //order matters!
        return new Texture[] {
                material.mainTexture,
                material.GetTexture("_MetallicGlossMap"),
                material.GetTexture("_BumpMap"),
                material.GetTexture("_OcclusionMap"),
                material.GetTexture("_EmissionMap")
        };
    }

    private void SetLocalScale(Transform modelToScale, Vector3 scale)
    {
        modelToScale.localScale = scale;
    }

    private void SetPositionToWorldOrigin(Transform model)
    {
        model.transform.position = Vector3.zero;
    }
}
