/*
 * Caches one model object per table, created on first request. Later calls return the same
 * instance, so every caller shares it.
 */
using LocalModels.Model;

namespace LocalModels
{
    public class LocalModelManager
    {
        /// <summary>
        /// Each field stays null until its getter is first called.
        /// </summary>
        private LocalModels.Model.Shop_ShopModel Shop_ShopModelInstance;
        private LocalModels.Model.Turntable_AwardModel Turntable_AwardModelInstance;
        private LocalModels.Model.VideoReward_ItemModel VideoReward_ItemModelInstance;
        private LocalModels.Model.Level_ItemModel Level_ItemModelInstance;
        private LocalModels.Model.ItemTemp_AwardModel ItemTemp_AwardModelInstance;
        private LocalModels.Model.VideoReward_GoldModel VideoReward_GoldModelInstance;

        //Shop_Shop
        public LocalModels.Model.Shop_ShopModel GetShop_ShopModelInstance()
        {
            // The first call constructs the model; later calls return the cached one.
            if (Shop_ShopModelInstance == null)
                Shop_ShopModelInstance = new LocalModels.Model.Shop_ShopModel();
            return Shop_ShopModelInstance;
        }
        //Turntable_Award
        public LocalModels.Model.Turntable_AwardModel GetTurntable_AwardModelInstance()
        {
            if (Turntable_AwardModelInstance == null)
                Turntable_AwardModelInstance = new LocalModels.Model.Turntable_AwardModel();
            return Turntable_AwardModelInstance;
        }
        //VideoReward_Item
        public LocalModels.Model.VideoReward_ItemModel GetVideoReward_ItemModelInstance()
        {
            if (VideoReward_ItemModelInstance == null)
                VideoReward_ItemModelInstance = new LocalModels.Model.VideoReward_ItemModel();
            return VideoReward_ItemModelInstance;
        }
        //Level_Item
        public LocalModels.Model.Level_ItemModel GetLevel_ItemModelInstance()
        {
            // LevelDataModule's constructor reads all level rows through this getter.
            if (Level_ItemModelInstance == null)
                Level_ItemModelInstance = new LocalModels.Model.Level_ItemModel();
            return Level_ItemModelInstance;
        }
        //ItemTemp_Award
        public LocalModels.Model.ItemTemp_AwardModel GetItemTemp_AwardModelInstance()
        {
            // ItemTempDataModule's constructor reads all item rows through this getter.
            if (ItemTemp_AwardModelInstance == null)
                ItemTemp_AwardModelInstance = new LocalModels.Model.ItemTemp_AwardModel();
            return ItemTemp_AwardModelInstance;
        }
        //VideoReward_Gold
        public LocalModels.Model.VideoReward_GoldModel GetVideoReward_GoldModelInstance()
        {
            // Created lazily in the same way as the other models.
            if (VideoReward_GoldModelInstance == null)
                VideoReward_GoldModelInstance = new LocalModels.Model.VideoReward_GoldModel();
            return VideoReward_GoldModelInstance;
        }
    }
}
