-- Sample data: two suppliers, their categories, products and ads.

INSERT INTO partner (partner_id, partner_name, regno, warehouse_state, web_url, db_name, wh_id, amt_hurgelt_start, is_recommended, phone, email, ads, input_message) VALUES
    (1, N'Номин Трейд ХХК', N'2345678', N'cx', N'https://nomin-trade.example.com', N'NominTrade', 1, 50000, 1, N'77112233', N'sales@nomin-trade.example.com', N'Ундаа 10% хямдралтай', N'Захиалгыг ажлын 1 өдөрт хүргэнэ.'),
    (2, N'Цэвэр Гэр ХХК', N'3456789', N'cx', N'https://tsever-ger.example.com', N'TseverGer', 1, 20000, 0, N'77445566', N'info@tsever-ger.example.com', NULL, N'Хүргэлт үнэгүй.')
GO

INSERT INTO category (category_id, partner_id, parent_id, category_name) VALUES
    (10, 1, NULL, N'Хүнс'),
    (11, 1, 10, N'Ундаа'),
    (12, 1, 10, N'Сүүн бүтээгдэхүүн'),
    (13, 1, 10, N'Гурил, будаа'),
    (20, 2, NULL, N'Ахуйн бараа'),
    (21, 2, 20, N'Угаалгын нунтаг'),
    (22, 2, 20, N'Ариун цэвэр')
GO

INSERT INTO product (net_id, partner_id, category_id, pack_barcode, product_name, product_name_inter, note, price, price_discount, allowed_qty, max_qty) VALUES
    (N'P1-001', 1, 11, N'8651000000107', N'Ус 0.5л', NULL, N'Ундны цэвэр ус', 800, NULL, 100, 20),
    (N'P1-002', 1, 11, N'8651000000114', N'Ус 1.5л', NULL, NULL, 1500, NULL, 100, 20),
    (N'P1-003', 1, 11, N'8651000000121', N'Кола 1л', NULL, NULL, 2800, 2500, 100, NULL),
    (N'P1-004', 1, 11, N'8651000000128', N'Жүүс алим 1л', NULL, NULL, 3900, NULL, 100, 20),
    (N'P1-005', 1, 11, N'8651000000135', N'Жүүс жүрж 1л', NULL, NULL, 3900, NULL, 100, 20),
    (N'P1-006', 1, 11, N'8651000000142', N'Ногоон цай 0.5л', NULL, NULL, 2200, NULL, 100, NULL),
    (N'P1-007', 1, 12, N'8651000000149', N'Сүү 1л', NULL, N'3.2% тослогтой', 3200, NULL, 100, 20),
    (N'P1-008', 1, 12, N'8651000000156', N'Тараг 0.5л', NULL, NULL, 2400, NULL, 100, 20),
    (N'P1-009', 1, 12, N'8651000000163', N'Айраг 1л', NULL, NULL, 5000, NULL, 100, NULL),
    (N'P1-010', 1, 12, N'8651000000170', N'Цөцгий 200г', NULL, NULL, 3600, 3200, 100, 20),
    (N'P1-011', 1, 12, N'8651000000177', N'Бяслаг 200г', NULL, NULL, 8500, NULL, 100, 20),
    (N'P1-012', 1, 12, N'8651000000184', N'Цөцгийн тос 200г', NULL, NULL, 9800, NULL, 100, NULL),
    (N'P1-013', 1, 13, N'8651000000191', N'Гурил 1-р зэрэг 25кг', NULL, NULL, 52000, NULL, 100, 20),
    (N'P1-014', 1, 13, N'8651000000198', N'Гурил дээд 5кг', NULL, NULL, 14500, NULL, 100, 20),
    (N'P1-015', 1, 13, N'8651000000205', N'Будаа цагаан 5кг', NULL, NULL, 16000, NULL, 100, NULL),
    (N'P1-016', 1, 13, N'8651000000212', N'Гоймон 500г', NULL, NULL, 2100, NULL, 100, 20),
    (N'P1-017', 1, 13, N'8651000000219', N'Овъёос 1кг', NULL, NULL, 5400, NULL, 100, 20),
    (N'P1-018', 1, 13, N'8651000000226', N'Сагаг 1кг', NULL, NULL, 4800, NULL, 100, NULL),
    (N'P1-019', 1, 13, N'8651000000233', N'Шар будаа 1кг', NULL, NULL, 4200, NULL, 100, 20),
    (N'P1-020', 1, 13, N'8651000000240', N'Элсэн чихэр 1кг', NULL, NULL, 3800, NULL, 100, 20),
    (N'P1-021', 1, 13, N'8651000000247', N'Давс 1кг', NULL, NULL, 900, NULL, 100, NULL),
    (N'P1-022', 1, 12, N'8651000000254', N'Өрөм 250г', NULL, NULL, 6500, NULL, 100, 20),
    (N'P2-001', 2, 21, N'8652000000107', N'Угаалгын нунтаг 3кг', NULL, NULL, 18900, 16900, 100, 20),
    (N'P2-002', 2, 21, N'8652000000114', N'Шингэн саван 1л', NULL, NULL, 7500, NULL, 100, 20),
    (N'P2-003', 2, 22, N'8652000000121', N'Ариун цэврийн цаас 10ш', NULL, NULL, 9900, NULL, 100, NULL),
    (N'P2-004', 2, 22, N'8652000000128', N'Шүдний оо 100мл', NULL, NULL, 4500, NULL, 100, 20)
GO

INSERT INTO reclam (reclam_id, partner_id, adver_kind, image_path, title, order_seq, start_date, warehouse_id) VALUES
    (1, 1, N'SMALL', N'file:///tmp/orion_ads/small1.png', N'Ус 1.5л', 1, GETDATE(), NULL),
    (2, 2, N'SMALL', N'file:///tmp/orion_ads/small2.png', N'Угаалгын нунтаг 3кг', 2, GETDATE(), NULL),
    (3, 1, N'HUGE', N'file:///tmp/orion_ads/huge1.png', N'Кола 1л', 1, GETDATE(), NULL),
    (4, 2, N'HUGE', N'file:///tmp/orion_ads/huge2.png', N'Шингэн саван 1л', 2, GETDATE(), NULL)
GO

INSERT INTO tulbur_uldeegch (code, name) VALUES
    (N'TU01', N'Төв салбар'),
    (N'TU02', N'Баруун салбар')
INSERT INTO kontragent (code, name, tulbur_uldeegch_code) VALUES
    (N'KT01', N'Төв агуулах', N'TU01'),
    (N'KT02', N'Дэлгүүр 1', N'TU01'),
    (N'KT03', N'Баруун агуулах', N'TU02')
INSERT INTO trade_warehouse (trade_warehouse_id, trade_warehouse_bool_field1, trade_warehouse_bool_field2, name, regno, tulbur_uldeegch, kontragent_code, phone, delivery_address) VALUES (2, 0, 0, N'Баруун агуулах ХХК', N'УБ88112233', N'TU02', N'KT03', N'88112233', N'Улаанбаатар, БГД, 4-р хороо, Баруун 4 зам 25')
UPDATE partner SET online_url = N'http://localhost/orion/api/', online_password = N'orion' WHERE partner_id = 1
INSERT INTO qpay_branch (id, branch_code, mcc_code, is_active) VALUES (1, N'NT01', N'5411', 1)
INSERT INTO qpay_merchant_account (branch_code, bank_name, account_no) VALUES (N'NT01', N'Хаан банк', N'5012345678')
GO
